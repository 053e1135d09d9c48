/*
 * Drives one skill-tree panel: setup writes the skill name in upper case into the title, and a buy
 * button reveals every pearl and link once the first level is bought.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenuPanelCompetenceTreeScript : MonoBehaviour{
	public GameObject[] perlesCompetences;
	public GameObject[] liaisonsEntrePerles;
	private string nomCompetence=string.Empty;

	public GameObject titreCompetence;
	private InGameMenuScript ingameMenuScriptThing;

	public void GameMenuPanelCompetenceTreeScriptSETUP(string unTitre,InGameMenuScript ingameMenuScriptThing1,int nombreDePerles){
		nomCompetence = unTitre;
		titreCompetence.GetComponent<Text> ().text = nomCompetence.ToUpper ();
		ingameMenuScriptThing = ingameMenuScriptThing1;
	}

	public void boutonAchete(string sonNom){

		// The level comes from the last character of the button name, so "Perle1" gives 1, then 0
		// after the decrement; a non-digit last character makes int.Parse throw, and only level 1
		// has an effect.
		string dernierCaractere = sonNom.Substring (sonNom.Length - 1);
		int indice = int.Parse (dernierCaractere);
		indice--;
		if (indice == 0) {
			for (int i = 0; i < perlesCompetences.Length; i++) {
				perlesCompetences [i].SetActive (true);
				// Uses the same index as the pearl, so liaisonsEntrePerles needs at least as many
				// entries as perlesCompetences.
				liaisonsEntrePerles [i].SetActive (true);
			}
		}
	}

	
}
