/*
 * Options panel: on Awake it writes the victory conditions for the chosen level in French or
 * English, and its buttons either reload the first scene or hand control back to the game screen
 * and hide this panel.
 */
using UnityEngine.UI;
using UnityEngine;

public class canvasOptionsScript : MonoBehaviour {
	public GameItselfScript gameitslef;
	public Text victoryCondition;

	void Awake () {
		if ("French" == langageGestionScript.langage) {
			victoryCondition.text="Condition de victoire :\nAtteindre "+uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi)+" villes vertes";
			// The second line appears only when the level names a country that must finish first;
			// an empty name means the green-city count is the only condition.
			if (uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel (difficultyScreenScript.levelChoisi) != string.Empty) {
				victoryCondition.text += "\nEt "+uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel (difficultyScreenScript.levelChoisi)+" première puissance mondiale";
			}
		} else {
			victoryCondition.text = "Victory conditions :\nReach " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel (difficultyScreenScript.levelChoisi) + " green cities";
			if (uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel (difficultyScreenScript.levelChoisi) != string.Empty) {
				victoryCondition.text += "\nAnd "+uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel (difficultyScreenScript.levelChoisi)+" First world power";
			}
		}

	}

	public void init(){

    }
	public void replay(){
		// Loads the scene at build index 0, which starts everything over.
		Application.LoadLevel (0);
	}
	public void returnGameScreen(){
		// Reactivates the game before hiding this panel, so the game is running again by the time
		// the options panel goes away.
		gameitslef.enabledthat ();
		this.gameObject.SetActive (false);

	}

}
