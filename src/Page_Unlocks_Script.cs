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

		// "h" is the level just played, written by clickedBoutonGo.
		int h = PlayerPrefs.GetInt ("h");

		int l = PlayerPrefs.GetInt ("l");

		 // Only a win on the highest unlocked mission below 10 unlocks the next one. Example: h=2,
		 // l=2 sets "l" to 3; h=1, l=2 changes nothing. Free-mode values like 99 never reach "l"
		 // here, because 99 and 100 are never written to "h".
		 if (h < 10 && h == l)
		 { //petit niveau
			h = h + 1 ;
		 }

		if (h > l)
		{
			PlayerPrefs.SetInt ("l", h);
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
