/*
 * Drives the mission and mode selection screen. Awake builds the country table and chooses between
 * mission mode and free mode from the "h" preference. It then sets up the star list on
 * wmg_random_script. Each star click goes to clickedStar, which fills the title, description,
 * score and button texts and records the choice in levelChoisi and in uneDifficulteClasseScript's
 * static fields. clickedBoutonGo then writes "h" and loads scene 2; for level 0 the tutorial
 * prefab runs first and hands back through launchLevelAfterTuto. High scores come from PlayerPrefs
 * and are raised to the online score once Google Play Games is authenticated.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class difficultyScreenScript : MonoBehaviour
{

	public GameObject loadingScreen;

    public Image fondBouton ;
	
    public Text texteBouton ;
	
	public RectTransform rectTransfCercleSelection ;
	
	public Text titreDescription;
	
	public Text description ;

    /// <summary>
    /// Static and shared with other scripts: 0 to 6 for missions, 99 for free normal mode and 100
    /// for the daily challenge; clickedStar treats anything above 90 as free mode.
    /// </summary>
    public static int levelChoisi;

    public Text txteloading;
	
	public Text texteScoreSurCeLevel;

    public WMG_RandomGraph wmg_random_script;
	
	public GameObject buybuttongameobj; 
	
	public GameObject boutonHighScore ;
	
	public Text boutonHighScoreTexte;
	   
	/// <summary>
	/// Index of the last clicked star. changeTexteBoutonHighScore uses it to redraw the panel, and
	/// clickedBoutonGo turns it into a level.
	/// </summary>
	private int valeurEtoileSelected ;
	
	/// <summary>
	/// Holds the system language name. Every language branch compares it with "French", so any
	/// other language gets English text.
	/// </summary>
	public static string langage = String.Empty;
	
	public RectTransform panelTexteInfo;
	
	public GameObject boutonGameobjGooglePlay ;
	
	public Text boutonTextGooglePlay ;
	
	public RectTransform panelRectTRansformPourTablettes ;
	
	/// <summary>
	/// Set in Awake when "h" is 99 or more. It selects the free-mode texts and two stars instead of
	/// the six missions.
	/// </summary>
	private bool modelibrechoisi;
	
	public GameObject[] gameobjectADisparaitre ;
	
	public Transform tutoprefab ;
	private Transform instanceTuto ;

    // Use this for initialization
	
	
	void Start ()
	{
		
		// Awake runs before Start and has already read "l" through GetInt, which gives 0 for a
		// missing key; here the key is created with that same 0.
		if (!PlayerPrefs.HasKey ("l"))
		{
			PlayerPrefs.SetInt ("l", 0);
		}
		
	}
	
	
	private string nomdupayschoisi = String.Empty ;
	
	
	/// <summary>
	/// Jagged table of 70 countries with column 0 in English and column 1 in French.
	/// setTableauCountries fills it, and rows are picked by returndateMoinsCount.
	/// </summary>
	public static string[][] tableauNomsPays ;

	
    void Awake ()
    {
		
		// Time.timeScale is set back to 1 so this screen runs at normal speed even if an earlier
		// scene changed it.
		MapColoredClickable.countrySelection = false ;
		
		 Time.timeScale = 1f ;
		
		// The table is built here, before any daily-challenge lookup can read it.
		setTableauCountries ();
		
		int niveauDebloque = PlayerPrefs.GetInt ("l");
		
		int niveauJoue = PlayerPrefs.GetInt ("h");
		
		// Any stored "h" of 99 or more turns on free mode; lower values keep the mission list.
		if (niveauJoue >= 99)
		{
			modelibrechoisi = true ;
		}
		

		langage = Application.systemLanguage.ToString();
		
		// langageGestionScript receives the same string, so both language checks agree.
		langageGestionScript.langage = difficultyScreenScript.langage;
		
		wmg_random_script.setupModeChoixLevel (niveauDebloque, this);
		
		
		if (modelibrechoisi)
		{
			
			if ("French" == difficultyScreenScript.langage)
			{
                titreDescription.text = "Choisissez un mode";
				
				// French free-mode text gets a wider panel (right anchor 0.95 instead of 0.75);
				// clickedStar sets it back to 0.75.
				panelTexteInfo.anchorMax = new Vector2 (0.95f, 1f);

                description.text = "Le mode libre vous permet de jouer avec un maximum de compétences pour battre le record mondial ! (" + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " villes vertes minimum).";

			}
			else
			{
                titreDescription.text = "Select a mode";

				
				panelTexteInfo.anchorMax = new Vector2 (0.75f, 1f);

                description.text = "Free mode lets you manage a maximum of skills in the science tree to beat world's better score (minimum " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " green cities).";
			}
			
			
			// Free mode shows two stars, 0 and 1, which clickedStar maps to normal mode and the
			// daily challenge.
			wmg_random_script.setupliste (2,1,1,0);
			
			wmg_random_script.LaunchStart("etoile",0, false); 
			wmg_random_script.LaunchStart("etoile",1, false); 

		}
		else
		{
			
			if ("French" == difficultyScreenScript.langage)
			{
                titreDescription.text = "Choisissez une mission";
			}
			else
			{
                titreDescription.text = "Select a mission";
			}

            Debug.Log("ici");
			
			// Mission mode shows six stars, indices 0 to 5.
			wmg_random_script.setupliste (6,1,1,0);
			
			wmg_random_script.LaunchStart("etoile",0, false); 
			wmg_random_script.LaunchStart("etoile",1, false); 
			wmg_random_script.LaunchStart("etoile",2, false);
			wmg_random_script.LaunchStart("etoile",3, false);
			wmg_random_script.LaunchStart("etoile",4, false); 
			wmg_random_script.LaunchStart("etoile",5, false); 
			
			
		}

        wmg_random_script.displayFirstCOmpetence(modelibrechoisi);
		
    }
	
	/// <summary>
	/// Returns the best normal-mode score by keeping the larger of the local "l999" value and the
	/// online score. Example: local 40 with online 55 stores and returns 55, while local 60 with
	/// online 55 returns 60. Without authentication the online score stays 0, so the local value
	/// wins.
	/// </summary>
	private int returnScoreModeNormalEnCache ()
	{
		
		Debug.Log ("returnScoreModeNormalEnCache");
		
		if (!PlayerPrefs.HasKey ("l999"))
		{
			PlayerPrefs.SetInt ("l999", 0);
		}
		
		int scoreonline = 0 ;
		
		if (EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
		{
			scoreonline = EnergyWarsGooglePlayGamesStaticScript.fetchScoreJoueurModeNormal ();
		}
		
		if (PlayerPrefs.GetInt ("l999") < scoreonline)
		{
		PlayerPrefs.SetInt ("l999", scoreonline);
			
		}
		
		return PlayerPrefs.GetInt ("l999");
		
	}
	
	
	/// <summary>
	/// Returns today's daily-challenge score from "l1000" and zeroes it when the stored
	/// "JourAujourdhui" differs from the current UTC day of year. Example: stored day 41 and today
	/// 42 store 42, reset the score and return 0; a later call on day 42 returns whatever was saved
	/// since.
	/// </summary>
	private int returnScoreModeDailyEnCache ()
	{
		if (!PlayerPrefs.HasKey ("l1000"))
		{
			PlayerPrefs.SetInt ("l1000", 0);
		}
		
		if (!PlayerPrefs.HasKey ("JourAujourdhui"))
		{
			PlayerPrefs.SetInt ("JourAujourdhui", 0);
		}
		
		
		int jourDeLAnneeAujourdhui = DateTime.UtcNow.DayOfYear ;
		
		
		if (PlayerPrefs.GetInt ("JourAujourdhui") == jourDeLAnneeAujourdhui)
		{
		
		}
		else
		{ //cas ou c'est le jour d'avant, on remet a zero
			
			PlayerPrefs.SetInt ("JourAujourdhui", jourDeLAnneeAujourdhui);
		
			PlayerPrefs.SetInt ("l1000", 0);
		}
		
		
		return PlayerPrefs.GetInt ("l1000");
		
	}
	
	

	
	/// <summary>
	/// Fills the description panel for the clicked star and colours the Go button. In free mode,
	/// index 0 selects normal mode (levelChoisi 99, no country) and any other index selects the
	/// daily challenge (levelChoisi 100 with the country of the day). In mission mode levelChoisi
	/// is left unchanged and the texts come from uneDifficulteClasseScript's tables for the index.
	/// </summary>
	public void clickedStar (int index)
	{ 
		
		// Creates the per-level score key so the later read finds a stored value.
		if (!PlayerPrefs.HasKey ("l" + index.ToString ()))
		{
			PlayerPrefs.SetInt ("l" + index.ToString (), 0);
		}
		
        // Restores the panel width that Awake may have widened for French.
        panelTexteInfo.anchorMax = new Vector2 (0.75f, 1f);
				
		int niveauDebloque = PlayerPrefs.GetInt ("l");
		
		buybuttongameobj.SetActive (true);
		
		valeurEtoileSelected = index ;
		
		
		// This is empty for level 0, so the country line is left out below.
		string paysQuiDoitGagner = uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel (index);
		
		
		if ("French" == difficultyScreenScript.langage)
		{
			
			if (modelibrechoisi)
			{
				
				
				// Cleared so normal mode has no required country; the daily branch overwrites it.
				uneDifficulteClasseScript.payschoisi = String.Empty;
				
				
				if (valeurEtoileSelected == 0)
				{   //mode normal
					
					uneDifficulteClasseScript.defidaily = false ;
					
					difficultyScreenScript.levelChoisi = 99;
					
					titreDescription.text = "Mode Normal";
					
                    description.text = "- Choisissez votre future 1ere puissance mondiale\n- " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " villes vertes minimum.";
															
					if (EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
					{
					 	boutonHighScoreTexte.text = "Record mondial : " + EnergyWarsGooglePlayGamesStaticScript.worldsHighestScore ;
						
						boutonTextGooglePlay.text = "Afficher Google Play ?" ;
						
						boutonGameobjGooglePlay.SetActive (true);
					}
					else
					{
					 	boutonHighScoreTexte.text = "Afficher\nle record mondial ?";
						
						boutonGameobjGooglePlay.SetActive (false);
					}
					
				}
				else
				{ //mode daily
					
					uneDifficulteClasseScript.defidaily = true ;
					
					difficultyScreenScript.levelChoisi = 100;
					
					System.DateTime laDateaujourdhui = System.DateTime.UtcNow ;
					
					titreDescription.text = "Défi du jour";
					
					// The daily country depends only on the UTC month and day and on the language.
					uneDifficulteClasseScript.payschoisi = returnNomPaysOfTheDay (laDateaujourdhui);
					
                    description.text = "- Aujourd'hui, terminez avec " + uneDifficulteClasseScript.payschoisi + " 1ére puissance mondiale\n- " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " villes vertes minimum.";
															
					
					
					if (EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
					{
					 	boutonHighScoreTexte.text = "Record mondial défi du jour : " + EnergyWarsGooglePlayGamesStaticScript.worldsBestScoreOfTheDay ;
						
						boutonTextGooglePlay.text = "Afficher Google Play ?" ;
						
						boutonGameobjGooglePlay.SetActive (true);
					}
					else
					{
					 	boutonHighScoreTexte.text = "Afficher le record mondial du défi du jour ?";
						
						boutonGameobjGooglePlay.SetActive (false);
					}
					
					
					
				}
				
				
				boutonHighScore.SetActive (true);
			
			}
			else
			{
	
				titreDescription.text = "Mission " + valeurEtoileSelected.ToString ();
				
                description.text = "Terminez avec <color=#08FF00FF>" + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(index) + " villes vertes</color>";

				
				// With a required country, the description becomes two dash-prefixed lines; level
				// 0 keeps a single line.
				if (paysQuiDoitGagner != String.Empty)
				{
										
					description.text = "-" + description.text + "\n- <color=#FFCE00FF>" + paysQuiDoitGagner + "</color> 1ere puissance mondiale";
				}
				
			}
			
			
			
		}
		else
		{ //EN ANGLAIS
			
			if (modelibrechoisi)
			{
				
				uneDifficulteClasseScript.payschoisi = String.Empty;
				
				
				if (valeurEtoileSelected == 0)
				{   //mode normal
					
					uneDifficulteClasseScript.defidaily = false ;
					
					difficultyScreenScript.levelChoisi = 99 ;
										
					titreDescription.text = "Normal mode";
					
					description.text = "- Choose your future 1st world power\n- " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " green cities minimum.";
															
					if (EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
					{
					 	boutonHighScoreTexte.text = "World's highest score : " + EnergyWarsGooglePlayGamesStaticScript.worldsHighestScore ;
						
						boutonTextGooglePlay.text = "Display Google Play ?" ;
						
						boutonGameobjGooglePlay.SetActive (true);
					}
					else
					{
					 	boutonHighScoreTexte.text = "Display\nworld's highest score?";
						
						boutonGameobjGooglePlay.SetActive (false);
					}
					
					
				}
				else
				{ //mode daily
				
					uneDifficulteClasseScript.defidaily = true ;
					
					difficultyScreenScript.levelChoisi = 100;
					
					System.DateTime laDateaujourdhui = System.DateTime.UtcNow ;
					
					titreDescription.text = "Daily task";
					
					uneDifficulteClasseScript.payschoisi = returnNomPaysOfTheDay (laDateaujourdhui);
					
					description.text = "- Today, finish with " + uneDifficulteClasseScript.payschoisi + " 1st world power\n- " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " green cities minimum.";
															
					if (EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
					{
					 	boutonHighScoreTexte.text = "Today's challenge highest score : " + EnergyWarsGooglePlayGamesStaticScript.worldsBestScoreOfTheDay ;
						
						boutonTextGooglePlay.text = "Display Google Play ?" ;
						
						boutonGameobjGooglePlay.SetActive (true);
					}
					else
					{
					 	boutonHighScoreTexte.text = "Display today's challenge highest score?";
						
						boutonGameobjGooglePlay.SetActive (false);
					}
					
					
				}
				
				
				boutonHighScore.SetActive (true);
			
			}
			else
			{
			
				titreDescription.text = "Mission " + valeurEtoileSelected.ToString ();
				
				description.text = "Finish with <color=#08FF00FF>" + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(index) + " green cities</color>";
	
				
				if (paysQuiDoitGagner != String.Empty)
				{
										
					description.text = "-" + description.text + "\n- <color=#FFCE00FF>" + paysQuiDoitGagner + "</color> richest country";
				}
			}
			
			
		}
		
		// A star is unlocked when its index is at most "l". Example: with "l" at 3, star 2 shows
		// gold with its best score, and star 4 shows grey and locked. In free mode the index is 0
		// or 1.
		if (index <= niveauDebloque)
		{
		
			int scoreSurLevel = PlayerPrefs.GetInt("l" + index.ToString());
			
			// Above 90 means free mode, whose scores live in "l999" or "l1000" instead of the
			// "l"+index key.
			if (difficultyScreenScript.levelChoisi > 90)
			{ //mode special on prend le high score qui n'est pas le meme que le niveau suivant e tant
				
				if (index == 0 )
				{
				scoreSurLevel = returnScoreModeNormalEnCache ();
				}
				else
				{
				scoreSurLevel = returnScoreModeDailyEnCache ();		
				}
				
				
			}
			
			fondBouton.color = emptyBulleChiffre.Color32doree ;
			
			 if ("French" == difficultyScreenScript.langage)
			 {
					texteBouton.text = "J'Y VAIS !";

					texteScoreSurCeLevel.text =  "Votre record : " + scoreSurLevel;
			 }
			 else
			 {

					 texteBouton.text = "GO !";
					
					texteScoreSurCeLevel.text =  "Your best score: " + scoreSurLevel;
			 }
			
		}
		else
		{
			fondBouton.color = emptyBulleChiffre.Color32Grise ;
			
			if ("French" == difficultyScreenScript.langage)
			{
				texteBouton.text = "BLOQUÉ";
				
				texteScoreSurCeLevel.text =  "-";
			}
			else
			{
				texteBouton.text = "LOCKED";
				
				texteScoreSurCeLevel.text =  "-";
				
			}
			
		}
		

	
	}
	
	
	/// <summary>
	/// Turns the selected star into a level and starts it. Example: an index of 6 or more becomes
	/// level 6; with "l" at 4, level 3 writes "h" as 3 and loads, while level 5 does nothing. Free
	/// mode (99 or 100) loads without writing "h".
	/// </summary>
	public void clickedBoutonGo ()
	{	
		int niveauDebloque = PlayerPrefs.GetInt ("l");

		if (difficultyScreenScript.levelChoisi < 99)
		{ //si c'est une classic on modifie difficulty screen level chosie seleion
			difficultyScreenScript.levelChoisi = valeurEtoileSelected ;
		
		
			if (valeurEtoileSelected >= 6) //si c'est le mode "suivant" on charge de toute maniere arena level
			{
				difficultyScreenScript.levelChoisi = 6 ;
			}
		
		
		
			if (difficultyScreenScript.levelChoisi <= niveauDebloque)
			{ //si on a le droit de jouer ce level on met le bon index dans le prochain pour que le jeu soit au bon difficulty level
				
				// Page_Unlocks_Script later reads this "h" value to decide whether "l" rises.
				PlayerPrefs.SetInt ("h", difficultyScreenScript.levelChoisi);
				
				chargeLevelJeu ();
	
			}
		
		}
		else
		{ //si c'est mode libre on charge le niveau directement
		
			chargeLevelJeu ();
		}
		
	}
	
	
	/// <summary>
	/// Sets the loading text, then either plays the tutorial in this scene for level 0 or shows the
	/// loading screen and loads scene 2.
	/// </summary>
	public void chargeLevelJeu ()
	{
		
		 if ("French" == difficultyScreenScript.langage)
		 {
                txteloading.text = "Chargement...";
		 }
		 else
		 {
                txteloading.text = "Loading...";
		 }
		
		
		if (difficultyScreenScript.levelChoisi == 0)
		{ //lecement du tuto
			
			
			
			placetutoIci ();
			
		}
		else
		{
			loadingScreen.SetActive (true);
			
			Application.LoadLevel (2);
			
		}
		

	
				
								
	}
	
	/// <summary>
	/// Hides every object in gameobjectADisparaitre, instantiates tutoprefab at the origin and
	/// passes this screen to its tutoScript so the tutorial can call back. instanceTuto is kept so
	/// launchLevelAfterTuto can destroy it.
	/// </summary>
	public void placetutoIci ()
	{
		
		for (int i = 0 ; i < gameobjectADisparaitre.Length ; i++)
		{
			gameobjectADisparaitre[i].SetActive (false);
		}
		
        Vector2 position = new Vector2 (0.0f, 0.0f);

        instanceTuto = Instantiate (tutoprefab, position, Quaternion.identity) as Transform;
		
		instanceTuto.GetComponent<tutoScript> ().tutolaunchedbeforelevel0 (this);
	}
	
	/// <summary>
	/// Reverses placetutoIci by showing the hidden objects again and removing the tutorial, then
	/// loads scene 2 as chargeLevelJeu does for other levels.
	/// </summary>
	public void launchLevelAfterTuto ()
	{
		for (int i = 0 ; i < gameobjectADisparaitre.Length ; i++)
		{
			gameobjectADisparaitre[i].SetActive (true);
		}
		
		// Requires placetutoIci to have run first; otherwise instanceTuto is null.
		Destroy (instanceTuto.gameObject);
		
		loadingScreen.SetActive (true);
		
		Application.LoadLevel (2);
	}
	
	
	
	
	public void resetLevel ()
	{
		
		
		Application.LoadLevel (0);
		
	}
	
	
	
	/// <summary>
	/// When not yet authenticated, shows a connecting message and starts Google Play
	/// authentication, passing this screen; when already authenticated it does nothing.
	/// </summary>
	public void showHighScore ()
	{
		
		if (!EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready)
		{
			if ("French" == difficultyScreenScript.langage)
			{
				boutonHighScoreTexte.text = "Connexion\nen cours";
			}
			else
			{
				boutonHighScoreTexte.text = "Connection\nin progress";
			}
			
			EnergyWarsGooglePlayGamesStaticScript.authenticateToGooglePlay (false, true, null, this, false);
			
		}
		else
		{
			
		}
		
	}
	
	
	/// <summary>
	/// Opens the leaderboard that matches the mode clickedStar stored in defidaily.
	/// </summary>
	public void showHighScoreNow ()
	{ //mode libre
		
		
			
		if (!uneDifficulteClasseScript.defidaily)
		{
			EnergyWarsGooglePlayGamesStaticScript.showleaderboardnormal ();
		}
		else
		{ //c'est le defi du jour
			
			EnergyWarsGooglePlayGamesStaticScript.showleaderboardDaily ();
			
		}
		
				
			
		
		
	}
	
	
	/// <summary>
	/// On success it redraws the current star through clickedStar, which picks the authenticated
	/// texts once the flag is set. On failure it shows a retry message.
	/// </summary>
	public void changeTexteBoutonHighScore (bool connectionSuccess)
	{
		
		if (connectionSuccess)
		{
			clickedStar (valeurEtoileSelected);
		}
		else
		{
			if ("French" == difficultyScreenScript.langage)
			{
				boutonHighScoreTexte.text = "Echec connexion\nréessayer ?";
			}
			else
			{
				boutonHighScoreTexte.text = "Can't connect\nretry ?";
			}
			
		}
		
		
	}
	
	
	/// <summary>
	/// Turns a month and day into a row of tableauNomsPays. It sums fixed month lengths (February
	/// counted as 28) for months 1 through mois, adds jour, and then subtracts 69 until the count
	/// is 69 or less, so the result lies between 1 and 69. Example: March 10 gives 31+28+31+10 =
	/// 100, and 100 - 69 = 31.
	/// </summary>
	public int returndateMoinsCount (int mois, int jour)
	{
		
		
		int totaljours = 0 ;
		
		for (int i = 1 ; i <= mois ; i++)
		{
			if (i == 1 || i == 3 || i == 5 || i == 7 || i == 8 || i == 10 || i == 12 )
			{
				totaljours += 31 ;
			}
			else if (i == 2)
			{
				totaljours += 28 ;
			}
			else
			{
				totaljours += 30 ;
			}
				
		}
		
		
		int dateCount = jour + totaljours ;
		
		for (; dateCount > tableauNomsPays.Length - 1; dateCount = dateCount - (tableauNomsPays.Length - 1))
		{
			
		}
		
		
		return dateCount ;
		
		
	}
	
	/// <summary>
	/// Reads column 1 for French and column 0 for any other language, from the row for the given
	/// date.
	/// </summary>
	private string returnNomPaysOfTheDay (DateTime Date)
	{
		int dateCount = 0 ;
		
        	
		dateCount = returndateMoinsCount(Date.Month, Date.Day);
		
		int langueint = 0 ; //0 == anglais 1 == francais

		
		if (langage == "French")
		{
			langueint = 1 ;
		}

		return tableauNomsPays[dateCount][langueint];
			
	}
	
	/// <summary>
	/// Uses a month and day passed in, not the device clock, to pick the same row as
	/// returnNomPaysOfTheDay. It stores that country as the required one and shows the current
	/// daily record in the description.
	/// </summary>
	public void dateJoueurExacte (string recordactuelDaily, int mois, int jour)
	{
		int dateCount = 0 ;
		
        	
		dateCount = returndateMoinsCount(mois, jour);
		
		nomdupayschoisi = tableauNomsPays[dateCount]["French" == difficultyScreenScript.langage ? 1 : 0] ;
		uneDifficulteClasseScript.payschoisi = nomdupayschoisi ;
		
		if ("French" == difficultyScreenScript.langage)
		{
			
			description.text = "Aujourd'hui, faites le plus grand score avec " + nomdupayschoisi + ". Battez le record actuel de " + recordactuelDaily + " villes vertes !";
		}
		else
		{
			description.text = "Today, do the better score with " + nomdupayschoisi + " 1st world power. Try to beat today's world's better score of " + recordactuelDaily + " green cities";

		}
		
		
	
	}
	
	/// <summary>
	/// Shows a date-mismatch message on the high-score button.
	/// </summary>
	public void dateJoueurInexacte ()
	{
		
		 if ("French" == difficultyScreenScript.langage)
		 {
			boutonHighScoreTexte.text = "Votre mobile n'est pas à la date du serveur";
		 }
		 else
		 {
			boutonHighScoreTexte.text = "Your mobile's date doesn't seems to be today's"; 
		 }
		
		
	}
	

	
	//partie concernant le pays du jour
	
	public static void setTableauCountries ()
	{
		
		// Each row holds the English name and then the French name; returndateMoinsCount only
		// yields rows 1 to 69 of these 70.
		tableauNomsPays = new string[70][];
		
		tableauNomsPays[0] = new string[] {"USA", "États Unis d'Amérique"} ;
		tableauNomsPays[1] = new string[] {"Canada", "Canada"} ;
		tableauNomsPays[2] = new string[] {"Mexico", "Mexique"} ;
		tableauNomsPays[3] = new string[] {"Guatemala", "Guatemala"} ;
		tableauNomsPays[4] = new string[] {"Colombia", "Colombie"} ;
		
		tableauNomsPays[5] = new string[] {"Venezuela", "Venezuela"} ;
		tableauNomsPays[6] = new string[] {"Peru", "Perou"} ;
		tableauNomsPays[7] = new string[] {"Brasil", "Brésil"} ;
		tableauNomsPays[8] = new string[] {"Bolivia", "Bolivie"} ;
		tableauNomsPays[9] = new string[] {"Argentina", "Argentine"} ;
		tableauNomsPays[10] = new string[] {"Paraguay", "Paraguay"} ;
		tableauNomsPays[11] = new string[] {"Uruguay", "Uruguay"} ;
		
		
		
		tableauNomsPays[12] = new string[] {"France", "France"} ;
		tableauNomsPays[13] = new string[] {"Iceland", "Islande"} ;
		tableauNomsPays[14] = new string[] {"Irland", "Irlande"} ;
		tableauNomsPays[15] = new string[] {"UK", "Royaume-Uni"} ;
		tableauNomsPays[16] = new string[] {"Portugal", "Portugal"} ;
		tableauNomsPays[17] = new string[] {"Spain", "Espagne"} ;
		tableauNomsPays[18] = new string[] {"Belgium", "Belgique"} ;
		tableauNomsPays[19] = new string[] {"Netherlands", "Pays-Bas"} ;
		tableauNomsPays[20] = new string[] {"Germany", "Allemagne"} ;
		tableauNomsPays[21] = new string[] {"Danemark", "Danemark"} ;
		tableauNomsPays[22] = new string[] {"Switzerland", "Suisse"} ;
		tableauNomsPays[23] = new string[] {"Italia", "Italie"} ;
		tableauNomsPays[24] = new string[] {"Austria", "Autriche"} ;
		tableauNomsPays[25] = new string[] {"Czech Republic", "République Tchèque"} ;
		tableauNomsPays[26] = new string[] {"Poland", "Pologne"} ;
		tableauNomsPays[27] = new string[] {"Serbia", "Serbie"} ;
		tableauNomsPays[28] = new string[] {"Greece", "Gréce"} ;
		
		
		tableauNomsPays[29] = new string[] {"Bulgaria", "Bulgarie"} ;
		tableauNomsPays[30] = new string[] {"Romania", "Roumanie"} ;
		tableauNomsPays[31] = new string[] {"Ukrainia", "Ukraine"} ;
		tableauNomsPays[32] = new string[] {"Belarus", "Biélorussie"} ;
		tableauNomsPays[33] = new string[] {"Russia", "Russie"} ;
		
		tableauNomsPays[34] = new string[] {"Sweden", "Suéde"} ;
		tableauNomsPays[35] = new string[] {"Norway", "Norvége"} ;
		tableauNomsPays[36] = new string[] {"Finland", "Finlande"} ;
		
		tableauNomsPays[37] = new string[] {"Turkey", "Turquie"} ;
		
		tableauNomsPays[38] = new string[] {"Morocco", "Maroc"} ;
		tableauNomsPays[39] = new string[] {"Senegal", "Sénégal"} ;
		tableauNomsPays[40] = new string[] {"Mali", "Mali"} ;
		tableauNomsPays[41] = new string[] {"Nigeria", "Nigeria"} ;
		tableauNomsPays[42] = new string[] {"Algeria", "Algerie"} ;
		tableauNomsPays[43] = new string[] {"Lybia", "Lybie"} ;
		tableauNomsPays[44] = new string[] {"Egypt", "Egypte"} ;
		tableauNomsPays[45] = new string[] {"Somalia", "Somalie"} ;
		tableauNomsPays[46] = new string[] {"Ethiopia", "Ethiopie"} ;
		tableauNomsPays[47] = new string[] {"Cameroon", "Cameroun"} ;
		tableauNomsPays[48] = new string[] {"Kenya", "Kenya"} ;
		tableauNomsPays[49] = new string[] {"Zambia", "Zambie"} ;
		tableauNomsPays[50] = new string[] {"South Africa", "Afrique du sud"} ;
		tableauNomsPays[51] = new string[] {"Madagascar", "Madagascar"} ;
		
		tableauNomsPays[52] = new string[] {"Syria", "Syrie"} ;
		tableauNomsPays[53] = new string[] {"Jordan", "Jordanie"} ;
		tableauNomsPays[54] = new string[] {"Saudi Arabia", "Arabie Saoudite"} ;
		tableauNomsPays[55] = new string[] {"Irak", "Irak"} ;
		tableauNomsPays[56] = new string[] {"Iran", "Iran"} ;
		tableauNomsPays[57] = new string[] {"Kazakhstan", "Kazakhstan"} ;
		
		
		tableauNomsPays[58] = new string[] {"Pakistan", "Pakistan"} ;
		tableauNomsPays[59] = new string[] {"India", "Inde"} ;
		tableauNomsPays[60] = new string[] {"China", "Chine"} ;
		tableauNomsPays[61] = new string[] {"Thailand", "Thailande"} ;
		tableauNomsPays[62] = new string[] {"Vietnam", "Vietnam"} ;
		tableauNomsPays[63] = new string[] {"Indonesia", "Indonésie"} ;
		tableauNomsPays[64] = new string[] {"Mongolia", "Mongolie"} ;
		
		
		tableauNomsPays[65] = new string[] {"North Korea", "Corée-du-Nord"} ;
		tableauNomsPays[66] = new string[] {"South Korea", "Corée-du-Sud"} ;
		tableauNomsPays[67] = new string[] {"Japan", "Japon"} ;
		
		tableauNomsPays[68] = new string[] {"Australia", "Australie"} ;
		tableauNomsPays[69] = new string[] {"New Zealand", "Nouvelle-Zélande"} ;
		
	}

}
