/*
 * Holds references for one resource entry in a country menu: an activation button, a name text and
 * two diamond shapes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCountryPanelUneRessource : MonoBehaviour
{
    countryClass lepays;
    RessourceDecouverteTemporairement laRessource;
    public GameObject boutonActivation;
    public GameObject texteNomRessource;
    public GameObject losangeGameObject;
    public GameObject losangeArrierePlanGameObject;
}
