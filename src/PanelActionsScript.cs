/*
 * Manages a panel of action buttons, with a placeholder button that is shown while no action
 * button is active. The private start routine runs on enable and before each unlock; it measures
 * the first button once and hides every action button. actionUnlocked records new action names in
 * nomActionUnlocked and switches on one more button per name.
 * replacementOfActionButtonsInsideThePanel then restacks the visible buttons and keeps Y on the
 * last one.
 */
using UnityEngine;

public class PanelActionsScript : MonoBehaviour
{
	
	public GameObject buttonActionNoAction ;
	
	public GameObject[] buttonActions ;	
	
	
	public string[] nomActionUnlocked ;
	
	
	private float height ;
	
	private float X ;
	
	private float Y ;
	
	private GameObject lastButtonBeforeCloseButton ;
	
	private bool initBool ;
	
	//Mission related
	
	public GameObject QuadInitialTexture ;
	
	public GameObject gestionDesReserves;

	private string paysATraquer = string.Empty ;

	/// <summary>
	/// Lowercase start is not a Unity message, so it runs only when called; initBool makes its body
	/// run once even though OnEnable and actionUnlocked both call it.
	/// </summary>
	private void start ()
	{
		
		
		if (!initBool)
		{
			
			
			
			// Height and X are taken from the first button and reused for every stacked position.
			height = buttonActions[0].transform.GetComponent<RectTransform> ().rect.height ;
		
			X = buttonActions[0].transform.position.x ;
			
			
			replacementOfActionButtonsInsideThePanel ();
			
			for (int i = 0 ; i < buttonActions.Length ; i++)
			{
				buttonActions[i].SetActive (false);
			}
			
			
			buttonActionNoAction.SetActive (true);
			
			lastButtonBeforeCloseButton = buttonActionNoAction;

			Y = lastButtonBeforeCloseButton.transform.position.y ;
			
			initBool = true ;
			
		}
		
		
	}
	
    void OnEnable ()
    {
        start();
    }


    public void nouveauPaysClicked(countryClass countryClassPaysSelectedNow)
    {
    }



    public void actionUnlocked(string[] arrayValeurs)
    {
        start();

        // On the first call the name list takes the incoming array's length and is filled with
        // empty strings, so every slot compares as free.
        if (nomActionUnlocked.Length == 0)
        { //ca nombre la premiere fois qu'on a des actions
            nomActionUnlocked = new string[arrayValeurs.Length];

            for (int i = 0; i < nomActionUnlocked.Length; i++)
            { //on evite que tout soit null
                nomActionUnlocked[i] = string.Empty;
            }
        }

        for (int i = 0; i < arrayValeurs.Length; i++)
        {


            // An empty value ends the incoming list, and later values are ignored.
            if (arrayValeurs[i] == string.Empty)
            { //si il n'y a rien plus de la
                break;
            }

            for (int j = 0; j < nomActionUnlocked.Length; j++)
            {

                // Each name takes the first free slot and switches on the first inactive button.
                // If no slot is free, the name is dropped and no button opens; a repeated name
                // takes a second slot.
                if (nomActionUnlocked[j] == string.Empty)
                { //ICI ON AJOUTE LENOUVELLE ACTION DE LA VALEUR !
                    nomActionUnlocked[j] = arrayValeurs[i];

                    for (int k = 0; k < buttonActions.Length; k++)
                    { //on ouvre le bouton d'actions correspondant, soit le suivant dispo

                        if (!buttonActions[k].activeSelf)
                        {
                            buttonActions[k].SetActive(true);

                            break;
                        }
                    }

                    break;
                }
            }


            replacementOfActionButtonsInsideThePanel();


        }


    }



    public void boutonActionIndivuelleClicked(int valeur)
    {
    }


		/// <summary>
		/// Stacks button 1 above button 0 and button 2 above button 1, each 8 units plus one button
		/// height higher. Example: button 0 at y 100 with height 40 puts button 1 at 148 and button
		/// 2 at 196. It reads indices 0 to 2, so buttonActions needs at least three entries.
		/// </summary>
		public void replacementOfActionButtonsInsideThePanel ()
		{
			
		if (buttonActions[0].activeSelf)
		{
			
			lastButtonBeforeCloseButton = buttonActions[0] ;
			
			if (buttonActions[1].activeSelf)
			{
				Y = buttonActions[0].transform.position.y ;

                buttonActions[1].transform.position = new Vector3(X, Y + 8 + height, 0f);
				
				lastButtonBeforeCloseButton = buttonActions[1] ;
				
				if (buttonActions[2].activeSelf)
				{
					Y = buttonActions[1].transform.position.y ;

                    buttonActions[2].transform.position = new Vector3(X, Y + 8 + height , 0f);
					
					lastButtonBeforeCloseButton = buttonActions[2] ;
				}
				
			}
			
			buttonActionNoAction.SetActive (false);
			
		}
		else
		{
			buttonActionNoAction.SetActive (true);
			
			lastButtonBeforeCloseButton = buttonActionNoAction ;
		}
		
		
		//De toute facon le bouton l'ordonnee est la même
		
			Y = lastButtonBeforeCloseButton.transform.position.y  ;
		
		
 }
}
