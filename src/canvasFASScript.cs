/*
 * Sets up a menu canvas of info buttons. On Awake it labels the back button and each info button
 * in French or English, and wires each info button to open PanelInfosScript with id 100 plus its
 * index. The back button shows the game again and hides this canvas.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class canvasFASScript : MonoBehaviour {

	public GameObject[] Boutons;
	public Text[] texteBoutons;
	public string[] listeTitresAnglais;
	public string[] listeTitresFrancais;
	public Text texteboutobretour;

	 
	private void Awake()
	{
		texteboutobretour.text = langageGestionScript.returnWordingInRightLangage ("backmap");
		// The two title arrays and texteBoutons must be at least as long as Boutons.
		for (int i = 0; i < Boutons.Length; i++) 
		{
			// Copied so each lambda captures its own index; the loop variable is shared, so all
			// buttons would get Boutons.Length.
			int numero = i;
			Boutons[i].GetComponent<Button>().onClick.AddListener(() => buttonclicked(numero));
			if (langageGestionScript.langage == "French") 
			{
				texteBoutons [i].text = listeTitresFrancais [i];
			} 
			else 
			{
				texteBoutons [i].text = listeTitresAnglais [i];
			}
		}
	}


	public void afficheBanquise()
	{
	}

	public void buttonclicked(int identifiant)
	{
		// Example: the third button, index 2, opens panel 102.
		PanelInfosScript.instance.openPanel (gameObject, 100 + identifiant,false,string.Empty,false);
	}

	public void buttoncbackMapClicked()
	{
		GameItselfScript.instance.gameObject.SetActive (true);
		GameItselfScript.instance.enabledthat ();
		gameObject.SetActive (false);
	}
}
