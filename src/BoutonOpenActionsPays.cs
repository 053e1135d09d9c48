/*
 * Toggles the assigned panel on or off each time clickedbouton is called.
 */
using UnityEngine;

public class BoutonOpenActionsPays : MonoBehaviour
{

    public GameObject PanelAApparaitre;
    // Use this for initialization
    void Start()
    {

    }

    public void clickedbouton()
    {
        PanelAApparaitre.SetActive(!PanelAApparaitre.activeSelf);
    }



}
