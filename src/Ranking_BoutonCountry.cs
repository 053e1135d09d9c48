/*
 * Fills one ranking row with a country's name, wealth and city counts, and can switch its
 * background to dark grey.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class Ranking_BoutonCountry : MonoBehaviour{
	public Text nomCOuntry;
	public Text wealthCountry;
	public Text whitecities;
	public Text greencities;
	public Text violetcities;
	public Text greycities;
    public Image backgroundImageForColor;

	/// <summary>
	/// The parameters arrive as white, violet, green, grey, but the fields are assigned in a
	/// different order, so callers must keep this parameter order.
	/// </summary>
	public void fillTexte(string nomPays,string richesse,string nbVillesBlances,string nbVillesViolettes,string nbVillesVertes,string nbVillesGrises){
		
		nomCOuntry.text=nomPays;
		// Wealth is shown with a "B$" suffix appended to the text the caller passes in.
		wealthCountry.text=richesse+"B$";
		whitecities.text=nbVillesBlances;
		greencities.text=nbVillesVertes;
		violetcities.text=nbVillesViolettes;
		greycities.text=nbVillesGrises;

	}

    public void changeColorBackground() {
        backgroundImageForColor.color = new Color32(50, 50, 50, 255);
    }



}
