/*
 * Popup panel that shows a fixed explanation text for a device and destroys its own GameObject
 * when it is closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class deviceExplanationPanelScript : MonoBehaviour {

    public Text texteExplanationPanel;

    public void changeTextNbDevice(DeviceOfCountryScript undevice)
    {
        texteExplanationPanel.text =
"Eolien Lv1 | Cost : Wealth | Max :<color=#13FF00FF>●800</color>\n\n-50% petit pays\n-25% peu de vent\n-75% intensité energetique\n→<color=#13FF00FF>●78 max</color>";
    }

    public void onClickCloseThatAndDestroyIt()
    {
        Destroy(gameObject);
    }
}
