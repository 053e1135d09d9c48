/*
 * Plays a ten-slide intro. On its first frame it sets up the skip button, the language and the
 * first image. Update then steps a sine-eased slide-in, waits for the next button, and steps a
 * slide-out that loads the following slide. After slide 9 it returns either to the welcome screen
 * or to launching the level, depending on which setup method was called.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;

public class tutoScript : MonoBehaviour {

	public RectTransform texteInfosRectTrans;
	public Text texteInfos;
	public RectTransform RestTransGameobj;
	public GameObject ImagesGameobj;
	public Image Images;
	public Image blackFade;
	public Text texteboutonSuite;
	public GameObject boutonRetourGameObj;
	public GameObject boutonNextGameObj;
	public Button boutonNextSlide;

/// <summary>
/// Minimum seconds between animation steps; each step adds speed to the eased progress, so a
/// transition takes roughly forty steps.
/// </summary>
float onUpdateTousLes = 0.005f;
float speed = 0.025f;
/// <summary>
/// True only until the first Update runs startTuto.
/// </summary>
bool topdepart = true;
/// <summary>
/// Chooses where the slideshow ends: true returns to the welcome screen, and the level path sets it
/// to false.
/// </summary>
bool homepage = true;

int numeroDeSlide;
float tempsDepartImage;

/// <summary>
/// Starts true so the first slide slides in without a button press.
/// </summary>
bool transitionIN = true;
bool transitionOUT;
float widthEcran;

int numeroSlideEnCours;
/// <summary>
/// Index into the two-text array from retournBonTexte: 0 is English, 1 is French.
/// </summary>
int numeroDeLangue;

public GameObject skipIntro;
public Text skipIntroTexte;

void Awake(){
	}

public void startTuto () 
{
	
		// On first run the key is created, and skip shows only if the saved level is above 0; on
		// later runs skip is always shown.
		if(PlayerPrefs.HasKey("p") == false)
		{
			PlayerPrefs.SetInt("p",0);
			int niveaucourant = PlayerPrefs.GetInt("l");
			if(niveaucourant > 0)
			{
				if(difficultyScreenScript.langage == "French")
				{
					skipIntroTexte.text = "Passer l'intro";
				}
				else
				{
					skipIntroTexte.text = "Skip intro";
				}
				skipIntro.SetActive(true);
			}
		}
		else
		{
			if(difficultyScreenScript.langage == "French")
			{
				skipIntroTexte.text = "Passer l'intro";
			}
			else
			{
				skipIntroTexte.text = "Skip intro";
			}
			skipIntro.SetActive(true);
		}
numeroSlideEnCours = 0;
				tempsDepartImage = Time.time;
				
				if(difficultyScreenScript.langage == "French")
				{
				// Any language other than French keeps index 0 and the default button text.
				numeroDeLangue = 1;
				texteboutonSuite.text = "Suite";
				}
				
texteInfos.text = retournBonTexte();
 tempsDepartImage = Time.time;
 widthEcran = Screen.width;

 // Slide images are loaded by index, tuto/debut0 to tuto/debut9.
 Images.sprite = Resources.Load<Sprite>("tuto/debut"+numeroSlideEnCours.ToString());

  topdepart = false;
}



void Update () 
{
	if(topdepart)
	{
		startTuto();
	}
	
 if(!topdepart)
 {
 	
 	// Advances the animation only when more than the step interval has passed since the last step.
 	if (onUpdateTousLes < Time.time - tempsDepartImage)
 	{
	 	SmoothMove();  		
 		tempsDepartImage = Time.time;  		
		// Progress grows by 0.025 per step, so it passes 1 after about 41 steps.
		value += speed;
 	}
 		}
}
public void makeappearBoutonRetourGoBackToHomepage()
{
	boutonRetourGameObj.SetActive(true);
}



WelcomeScreenScript welcom;
difficultyScreenScript dificultescript;

/// <summary>
/// Sets up the path that launches the level when the slideshow ends, and pulls the text's left
/// anchor to 2% of the width.
/// </summary>
public void tutolaunchedbeforelevel0(difficultyScreenScript dificultescript1)
{
	homepage = false;
	dificultescript = dificultescript1;
	texteInfosRectTrans.anchorMin = new Vector2(0.02f,texteInfosRectTrans.anchorMin.y);
	
}

public void tutoLaunchFromHomepage(WelcomeScreenScript welcom1)
{
	welcom = welcom1;
}
/// <summary>
/// Sends control back to the welcome screen or on to the level, depending on the homepage flag.
/// </summary>
public void endParcoursReached()
{

if(homepage == true)
{
	welcom.replaceTout();
}
else
{
	dificultescript.launchLevelAfterTuto();
}

}

public void destroyGameObj()
{
	Destroy(gameObject);
}

/// <summary>
/// Progress shared by both transitions; it is reset to 0 when a transition finishes or the next
/// button is pressed.
/// </summary>
private float value;

void SmoothMove()
   {
	   if(transitionIN)
	   {
	   // Ease-out curve: progress 0.5 gives sin(π/4) ≈ 0.71, so motion is fast at first and slows
	   // near the end.
	   float t = Mathf.Sin(value * Mathf.PI * 0.5f);
            Vector2 movement = Vector2.Lerp(new Vector2(widthEcran*2,0), new Vector2(0, 0), t);
            blackFade.color = new Color(0,0,0,Mathf.Lerp(1,0,t));
			// Moving offsetMax from twice the screen width to 0 slides the panel in from the right
			// while the black fade clears.
			RestTransGameobj.offsetMax = movement;										
			ImagesGameobj.SetActive(true);
			
			// Snaps the offsets to exactly zero and re-enables the next button only when the
			// slide-in has finished.
			if(value > 1)
			{
             transitionIN = false;
             value = 0;
             RestTransGameobj.offsetMin = new Vector2(0, 0);
             RestTransGameobj.offsetMax = new Vector2(0, 0);
			 boutonNextSlide.interactable = true;
			}
	   }


       if (transitionOUT)
		{
            float t = Mathf.Sin(value * Mathf.PI * 0.5f);
            // Moving offsetMin to minus twice the width slides the panel out to the left while the
            // screen fades to black.
            Vector2 movement = Vector2.Lerp(new Vector2(0, 0), new Vector2(-widthEcran*2, 0), t);
            blackFade.color = new Color(0,0,0,Mathf.Lerp(0,1,t));
			RestTransGameobj.offsetMin = movement;		
            
             if (value > 1)
             {
             transitionOUT = false;
             value = 0;
             
             // Parks the panel off to the right so the next slide-in starts from the same place.
             RestTransGameobj.offsetMax = new Vector2(widthEcran*2, RestTransGameobj.offsetMin.y);
             RestTransGameobj.offsetMin = new Vector2(0, 0);
             
			 numeroSlideEnCours++;
			// Slides run from 0 to 9, so moving past 9 ends the slideshow instead of loading an
			// image.
			if(numeroSlideEnCours > 9)
			{
				endParcoursReached();
			}
			else
			{
			 Images.sprite = Resources.Load<Sprite>("tuto/debut"+numeroSlideEnCours.ToString());
			 
			texteInfos.text = retournBonTexte();
								 transitionIN = true;
            }
			 }
        }
		}

	public void boutonNextSlideOushed()
	{
		// Disabled until the next slide-in finishes, so a second press cannot restart a transition
		// that is still running.
		boutonNextSlide.interactable = false;
		transitionOUT = true;
		value = 0;
	}

	public string retournBonTexte()
	{
		// Slot 0 holds the English text and slot 1 the French; an index outside 0 to 9 yields
		// empty strings. Color tags rely on Unity rich text.
		string[] retourneUnTableauDeDeuxTextes = new string[2];
		switch (numeroSlideEnCours)
			{
				case 0:
				retourneUnTableauDeDeuxTextes[0] = "At the begining, we could see no lights.";
				retourneUnTableauDeDeuxTextes[1] = "Sur terre, au début, on ne voyait pas les lumières.";
				break;
				case 1:
				retourneUnTableauDeDeuxTextes[0] = "Then, humans started to burn the fossile resources they found underground, and we saw the first white cities shine.";
				retourneUnTableauDeDeuxTextes[1] = "Puis les humains découvrirent l'exploitation industrielle des ressources fossiles et les premières villes apparurent : des lumières blanches.";
				break;
				case 2:
				retourneUnTableauDeDeuxTextes[0] = "Coal, oil, gas, gave humans an incredible power. Some people wandered : what will happen when they'll drain all of it?";
				retourneUnTableauDeDeuxTextes[1] = "Charbon, pétrole, gaz, donnérent aux hommes une source d'énergie surpuissante. Mais que se passerait-il lorsque ces ressources seraient épuisés ?";
				
				break;
				case 3:
				retourneUnTableauDeDeuxTextes[0] = "So some of them tried to use renewable energies. That's how the first <color=#08FF00FF>green cities</color> appeared.";
				retourneUnTableauDeDeuxTextes[1] = "Alors on essaya aussi d'utiliser des énergies renouvelables : soleil, vent, cours d'eau ... Et les premières <color=#08FF00FF>villes vertes</color> apparurent.";
				break;
				case 4:
				retourneUnTableauDeDeuxTextes[0] = "But all the countries could not afford such an expensive <color=#08FF00FF>green energy</color>. So countries resumed digging, economicaly racing against each over."; 
				retourneUnTableauDeDeuxTextes[1] = "Mais la plus part des pays ne pouvaient investir dans ces énergies vertes au début très chères; et l’exploitation effrénée des ressources fossiles continua.";
				break;
				case 5:
				retourneUnTableauDeDeuxTextes[0] = "Then came the day the peak was reached : half of earth's fossile resources had been burnt.";
				retourneUnTableauDeDeuxTextes[1] = "Jusqu’au jour où plus de la moitié des ressources fossiles avaient été utilisées ; un pic fut alors atteint.";
				break;
				case 6:
				retourneUnTableauDeDeuxTextes[0] = "While production declined, the number of white cities started to shrink. Humans were not pleased, crises and wars occured.";
				retourneUnTableauDeDeuxTextes[1] = "La production des ressources fossiles diminua, ce déficit énergétique provoqua des crises économiques et des guerres ; les villes blanches s'éteignaient.";
				break;
				case 7:
				retourneUnTableauDeDeuxTextes[0] = "In this worse moment, pollution-made, huge hurricanes were roaming on earth.";
				retourneUnTableauDeDeuxTextes[1] = "Pour ne rien arranger, le déréglement climatique augmenta sensiblement la puissance des ouragans qui devinrent immensément destructeurs.";
				break;
				case 8:
				retourneUnTableauDeDeuxTextes[0] = "Finally, all the white cities disappeared and only the green ones, continued to shine in the dark.";
				retourneUnTableauDeDeuxTextes[1] = "Finalement, toutes les villes blanches disparurent, et seules les lumières vertes continuèrent à se voir de l’espace.";
				break;
				case 9:
				retourneUnTableauDeDeuxTextes[0] = "The goal of this game is not to burn all fossile resources but to use them wisely to have enough <color=#08FF00FF>green cities</color> at the end.";
				retourneUnTableauDeDeuxTextes[1] = "Le but de ce jeu n'est pas de bruler toutes les ressources disponibles, mais de les utiliser intelligement pour atteindre vos objectifs en <color=#08FF00FF>villes vertes</color> !";
				break;
				default:
				retourneUnTableauDeDeuxTextes[0] = string.Empty;
				retourneUnTableauDeDeuxTextes[1] = string.Empty;
				break;
				
			}
			return retourneUnTableauDeDeuxTextes[numeroDeLangue];
	}
}
