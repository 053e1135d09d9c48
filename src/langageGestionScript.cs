/*
 * Chooses the UI language and fills this scene's button labels. The static langage field holds the
 * choice, and an empty string means it is not chosen yet. The first Awake fills it from the system
 * language, and later Awakes in any scene reuse it. "French" sets identifiantPays to 1 and French
 * labels, and every other value gets English labels. returnWordingInRightLangage looks up a key
 * and picks the English or French string by identifiantPays.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class langageGestionScript : MonoBehaviour {
    /// <summary>
    /// Static, so the choice lasts across scene loads, and a value set here before Awake is kept.
    /// </summary>
    public static string langage = string.Empty;
    /// <summary>
    /// Index into the two-string arrays below. A static int starts at 0, and only the French branch
    /// sets it, to 1, so English lookups rely on that default.
    /// </summary>
    public static int identifiantPays;
    public static bool languedispo;

    public Text TextCanvasInfoPieNoCities;
    public Text BoutonResources;
    public Text BoutonTexteDevices;
    public Text texteBoutonLitCities;
    public Text texteBoutonRankings;
    public Text texteBoutonFossileProduction;
    public Text texteBoutonRetourArrierePageScience;
    public Text texteBoutonRetourArrierePagePie;
    public Text texteBoutonRetourArrierePageCourbe;
    public Text texteBoutonRetourArrierePagePays;
    public Text texteBoutonRetourArrierePageRanking;
    public Text texteBoutonRetourGamePageOption;
    public Text texteBoutonResetGamePageOption;
    public Text TextBoutonNextVictoryScreen;

    void Awake() { 
        // Only an empty value is replaced, so the system language is read once per run.
        if (langage.Length < 1)
        {

            langage = Application.systemLanguage.ToString();

        }
		
		// Compares with the name of the SystemLanguage enum value. Any language other than French
		// falls to English.
		if (langage == "French") {
			identifiantPays = 1;
			TextCanvasInfoPieNoCities.text = "Aucune ville n'est encore alimentée";
			BoutonResources.text = "Ressources fossiles";
			BoutonTexteDevices.text = "Installations";
			texteBoutonLitCities.text = "Villes éclairées";
			texteBoutonRankings.text = "Classement";
			texteBoutonFossileProduction.text = "Production de combustibles";
	        texteBoutonRetourArrierePageScience.text = "Retour";
	        texteBoutonRetourArrierePagePie.text = "Retour";
	        texteBoutonRetourArrierePageCourbe.text = "Retour";
	        texteBoutonRetourArrierePagePays.text = "Retour";
	        texteBoutonRetourArrierePageRanking.text = "Retour";
            TextBoutonNextVictoryScreen.text = "Suite";
            texteBoutonRetourGamePageOption.text = "Retour au jeu";
            texteBoutonResetGamePageOption.text = "Abandon";
		}
        else {
            // identifiantPays is not set here, so it stays at its default 0, which selects
            // English.
            TextCanvasInfoPieNoCities.text = "Not lit city yet";
            BoutonResources.text = "Fossiles Resources";
            BoutonTexteDevices.text = "Devices";
            texteBoutonLitCities.text = "Lit cities";
            texteBoutonRankings.text = "Ranking";
            texteBoutonFossileProduction.text = "Fossile production";
            texteBoutonRetourArrierePageScience.text = "Back";
            texteBoutonRetourArrierePagePie.text = "Back";
            texteBoutonRetourArrierePageCourbe.text = "Back";
            texteBoutonRetourArrierePagePays.text = "Back";
            texteBoutonRetourArrierePageRanking.text = "Back";
            TextBoutonNextVictoryScreen.text = "Next";
            texteBoutonRetourGamePageOption.text = "Return to game";
            texteBoutonResetGamePageOption.text = "Reset Game";
        }
    }

    /// <summary>
    /// Each case fills a two-element array with English at index 0 and French at index 1, then
    /// indexes it with identifiantPays. For example, "titrePerdu" with identifiantPays 1 returns
    /// "Vous avez perdu".
    /// </summary>
    public static string returnWordingInRightLangage(string nomEnAnglaisDuTextGameobject) {
        // Starts as the key itself, so a key with no case is returned unchanged.
        string translation = nomEnAnglaisDuTextGameobject;
        // Only indices 0 and 1 exist, so identifiantPays must be 0 or 1 when a known key is looked
        // up.
        string[] versionDeLaLangue = new string[2];
        switch (nomEnAnglaisDuTextGameobject) {
            case "backmap"://backmap est le texte anglais de retour. 
                versionDeLaLangue[0] = "Back";
                versionDeLaLangue[1] = "Retour";
                translation = versionDeLaLangue[identifiantPays];
                break;
            // The victory and failure keys map to the same pair of words.
            case "TextBoutonNextVictoryScreen_Victoire":
                versionDeLaLangue[0] = "Next";
                versionDeLaLangue[1] = "Suite";
                translation = versionDeLaLangue[identifiantPays];
                break;
            case "TextBoutonNextVictoryScreen_Echec":
                versionDeLaLangue[0] = "Next";
                versionDeLaLangue[1] = "Suite";
                translation = versionDeLaLangue[identifiantPays];
                break;
            case "titrePerdu":
                versionDeLaLangue[0] = "You lose";
                versionDeLaLangue[1] = "Vous avez perdu";
                translation = versionDeLaLangue[identifiantPays];
                break;
            case "titreGagne":
                versionDeLaLangue[0] = "You win !";
                versionDeLaLangue[1] = "Vous avez gagné !";
                translation = versionDeLaLangue[identifiantPays];
                break;

            case "EchecPaysPasPremier":
                versionDeLaLangue[0] = "Isn't 1st world power";
                versionDeLaLangue[1] = "n'est pas premier";
                translation = versionDeLaLangue[identifiantPays];
                break;
            case "EchecNbVillesVertes":
                versionDeLaLangue[0] = "You didn't reach the right amount of green cities : ";
                versionDeLaLangue[1] = "Vous n'avez pas atteint l'objectif en villes vertes : ";
                translation = versionDeLaLangue[identifiantPays];
                break;
            case "SceneEndUnlocksBoutonRetourQuestPageText":
                versionDeLaLangue[0] = "Next";
                versionDeLaLangue[1] = "Suite";
                translation = versionDeLaLangue[identifiantPays];
                break;
            case "SceneEndUnlocksTitreNewUnlocksText":
                versionDeLaLangue[0] = "New features unlocked !";
                versionDeLaLangue[1] = "Dévérouillage de nouveautés !";
                translation = versionDeLaLangue[identifiantPays];
                break;
            // Unknown keys keep the starting value, so a call with "foo" returns "foo".
            default:
                
                break;

        }

        return translation;
    }
}
