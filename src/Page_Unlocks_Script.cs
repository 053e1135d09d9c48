/*
 * On the end screen, fills two labels with localized text, raises the value stored under "l" from
 * the one under "h", and loads scene 0 or scene 1 from its two button methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class Page_Unlocks_Script : MonoBehaviour
{
	public Text SceneEndUnlocksBoutonRetourQuestPageText ;

	public Text SceneEndUnlocksTitreNewUnlocksText ;

	void Start()
	{
		SceneEndUnlocksBoutonRetourQuestPageText.text = langageGestionScript.returnWordingInRightLangage ("SceneEndUnlocksBoutonRetourQuestPageText");
		
		SceneEndUnlocksTitreNewUnlocksText.text = langageGestionScript.returnWordingInRightLangage ("SceneEndUnlocksTitreNewUnlocksText");

		int niveauJoue = PlayerPrefs.GetInt ("h");

		int niveauDebloque = PlayerPrefs.GetInt ("l");

		 // Example: "h" 3 and "l" 3 store 4; "h" 2 and "l" 3 change nothing; "h" 10 and "l" 10 are
		 // not incremented, so nothing is stored.
		 if (niveauJoue < 10 && niveauJoue == niveauDebloque)
		 { //petit niveau
			niveauJoue = niveauJoue + 1 ;
		 }

		if (niveauJoue > niveauDebloque)
		{
			PlayerPrefs.SetInt ("l", niveauJoue);
		}
	}

	public void loadtitleScreen ()
	{
		Application.LoadLevel (0);
	}
	
	public void loadModesSelectionScreen ()
	{
		Application.LoadLevel (1);
	}
	
}
