/*
 * Device icon on the country screen. changeTextNbDevice loads the sprite from Resources under
 * pictos/ plus the device type name and shows the built count over the maximum, with the maximum
 * in smaller text. A click passes the stored device to the country screen, so changeTextNbDevice
 * must run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class pictoDeviceEcranCountryScript : MonoBehaviour {

    public Text textNombreEolienne;
    public GameObject prefabPanelExplanations;
    private RectTransform transformOuInstancierExplanations;
    private DeviceOfCountryScript undevice;
    private canvasCountryScreenScript ecranDuPays;
    public Image lespriteicone;

    public void changeTextNbDevice(RectTransform transformOuInstancierExplanations1, DeviceOfCountryScript undevice1, canvasCountryScreenScript ecranDuPays1)
    {
        lespriteicone.sprite = Resources.Load<Sprite>("pictos/" + undevice1.typederessourceEnergetiqueVerte.nom);
        ecranDuPays = ecranDuPays1;
        transformOuInstancierExplanations = transformOuInstancierExplanations1;
        undevice = undevice1;
        textNombreEolienne.text =
undevice.nbDeCeDeviceBuilt + " <size=10>/ " + undevice.nbMaxDeCeDevice + "</size>";
    }

    public void onClickShowMeExplanationsAboutThisDevice()
    {
        ecranDuPays.deviceClicked(undevice);
    }
}
