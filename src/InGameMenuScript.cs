/*
 * Runs the in-game science tree as a single shared menu. StartInit reads the chosen difficulty,
 * sets up the node graph through setupliste and builds the skill list, indexes it by name, and
 * then hides the menu. Selecting a node calls boutonSelected, which stores the skill name and
 * level, shows or removes the buy button and fills the info texts. The buy button's static event
 * then calls BuyButtonClicked, which reads that stored selection, records the purchase and unlocks
 * the matching technology. enabledthat opens the menu over a paused game, and disableThat hands
 * control back to the game view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;



public class InGameMenuScript : MonoBehaviour {
    /// <summary>
    /// Raised at most once, from BuyButtonClicked, on the first coal purchase that passes the buy
    /// conditions.
    /// </summary>
    public delegate void coalClickedFirstTime();
    public static event coalClickedFirstTime coalclickedveryfirstTime;
    /// <summary>
    /// Backing field for the singleton; Awake sets it, or the instance getter fills it lazily.
    /// </summary>
    static InGameMenuScript _instance;
    public WMG_RandomGraph wmg_random_script;
    public GameObject Game_itself;
    /// <summary>
    /// Skills keyed by nomCompetence. StartInit rebuilds it, and boutonSelected and
    /// BuyButtonClicked index it directly, so an unknown name throws KeyNotFoundException.
    /// </summary>
    public Dictionary<string, CompetenceScienceScript> dictionaryCompetences;
    public Text InfosCompetencesTexte;
    public Text InfosCompetencesTitre;

    int competenceSelectedNowStringLevel;
    /// <summary>
    /// Name of the skill last selected in boutonSelected; BuyButtonClicked uses it as the key for
    /// the purchase.
    /// </summary>
    string competenceSelectedNowString = string.Empty;
    int levelSelectedNow;
    public GameObject canvasPageScience;
    List<CompetenceScienceScript> listDesCompetencesScientifiques;
    public GameObject boutonBuyPrefab;
    /// <summary>
    /// Set only when boutonSelected creates the button; after that, boutonbuyscr is reused until
    /// the button is destroyed.
    /// </summary>
    GameObject boutonBuyInstanciated;
    boutonBuyScript boutonbuyscr;
    public RectTransform panelDuBas;

    public GameObject PanelOuDoiventAllerLesPanelsCompetences;
    public GameObject PanelDUneCompetence;
    bool premierpassage = true;
    public GameItselfScript GameItselfScriptable;
    /// <summary>
    /// Set by each successful purchase and cleared when the menu closes.
    /// </summary>
    bool ActionbeenUnlockedThisTime;

    public string objectifPays = string.Empty;

    /// <summary>
    /// One-shot flags: each is cleared after its first use, so the tutorial step it guards runs
    /// only once.
    /// </summary>
    bool firstimecoalForAPparitionInfosPanel = true;
    bool firstClickonScienceButton = true;
    bool firstClickonGoBackMapButton = true;

    /// <summary>
    /// Falls back to a scene search when Awake has not yet stored an instance, for example when
    /// this getter is called before the menu's Awake.
    /// </summary>
    public static InGameMenuScript instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<InGameMenuScript>();
            }
            return _instance;
        }
    }
    /// <summary>
    /// The first instance to wake is kept, and any later duplicate destroys its own game object.
    /// </summary>
    void Awake() {
        if (_instance == null) {
            _instance = this;
        } else if (this != _instance) {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Must run before any node is selected, because the selection and purchase methods depend on
    /// dictionaryCompetences. It resets the list on each call, so calling it again does not
    /// duplicate skills.
    /// </summary>
    public void StartInit() {
        listDesCompetencesScientifiques = new List<CompetenceScienceScript>();

        // Difficulty 0 to 5 maps to launchLevel1 to launchLevel6; any other value uses
        // launchLevelDefault. For example, 2 calls launchLevel3, which passes 10 to setupliste and
        // adds six skills.
        switch (difficultyScreenScript.levelChoisi) {
            case 0:
                launchLevel1();
                break;
            case 1:
                launchLevel2();
                break;
            case 2:
                launchLevel3();
                break;
            case 3:
                launchLevel4();
                break;
            case 4:
                launchLevel5();
                break;
            case 5:
                launchLevel6();
                break;
            default:
                launchLevelDefault();
                break;
        }

        // Dictionary.Add throws ArgumentException if two skills in one level share a
        // nomCompetence, so each name may appear only once per level.
        dictionaryCompetences = new Dictionary<string, CompetenceScienceScript>();
        for (int i = 0; i < listDesCompetencesScientifiques.Count; i++) {
            dictionaryCompetences.Add(listDesCompetencesScientifiques[i].nomCompetence, listDesCompetencesScientifiques[i]);
        }
        // Hidden until enabledthat opens it.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Every level method first calls setupliste and then appends skills. Only the first argument
    /// changes (4, 7, 10, 13, 16, 19, then 26 for the default). Upgrade skills are named by string
    /// concatenation, such as coalEnergy + upgrade, and BuyButtonClicked compares against these
    /// same strings.
    /// </summary>
    public void launchLevel1() {
        wmg_random_script.setupliste(4, 4, 5, 360);
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.hydroEnergy, false, 1, false));

        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
    }

    /// <summary>
    /// Adds wind and oil to the level 1 set, and hydro goes from 1 to 2 in the fourth argument.
    /// </summary>
    public void launchLevel2() {
        wmg_random_script.setupliste(7, 4, 5, 360);
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.hydroEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.windEnergy, false, 1, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy, false, 1, false));
    }

    /// <summary>
    /// Adds the oil upgrade, and coal and wind rise to 3 and 2.
    /// </summary>
    public void launchLevel3() {
        wmg_random_script.setupliste(10, 4, 5, 360);
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.hydroEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.windEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy, false, 1, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
    }

    /// <summary>
    /// Adds solidarite, which BuyButtonClicked handles by showing panelSolidarite rather than
    /// unlocking a technology.
    /// </summary>
    public void launchLevel4() {
        wmg_random_script.setupliste(13, 4, 5, 360);
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.hydroEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.solidarite, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.windEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
    }
    /// <summary>
    /// Adds betterHeater and gas. A betterHeater purchase calls WorldClass.updatedamagesCold
    /// instead of unlocking a technology.
    /// </summary>
    public void launchLevel5() {
        wmg_random_script.setupliste(16, 4, 5, 360);
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.hydroEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.solidarite, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.betterHeater, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.gasEnergy, false, 1, false));

        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.windEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
    }

    /// <summary>
    /// The only numbered level that adds solar, making ten skills.
    /// </summary>
    public void launchLevel6() {
        wmg_random_script.setupliste(19, 4, 5, 360);
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.hydroEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.solidarite, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.betterHeater, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.gasEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.windEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy + TypeRessourceEnergetique.upgrade, false, 1, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.solarEnergy, false, 2, false));
    }

    /// <summary>
    /// Used for any difficulty outside 0 to 5. It has the same ten skill types as launchLevel6,
    /// mostly with higher fourth arguments.
    /// </summary>
    public void launchLevelDefault() {
        wmg_random_script.setupliste(26, 4, 5, 360);
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.hydroEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.windEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.solidarite, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.betterHeater, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.oilEnergy + TypeRessourceEnergetique.upgrade, false, 2, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.gasEnergy, false, 3, false));
        listDesCompetencesScientifiques.Add(new CompetenceScienceScript(wmg_random_script, TypeRessourceEnergetique.solarEnergy, false, 3, false));
    }

    /// <summary>
    /// Needs NomDuSkill as a key in dictionaryCompetences and level as a valid index into its
    /// levelsUnlocked. The selection is stored first, so a later BuyButtonClicked acts on this node
    /// even when no button is shown.
    /// </summary>
    public void boutonSelected(string NomDuSkill, int level, bool upgrade) {
        competenceSelectedNowString = NomDuSkill;
        levelSelectedNow = level;
        // No buy button is offered for a level that is already unlocked or for a node the graph
        // reports as unreachable.
        if (dictionaryCompetences[competenceSelectedNowString].levelsUnlocked[level] == true
            || wmg_random_script.returnIfPerleEstAtteignable(competenceSelectedNowString, level) == false) {
            if (boutonBuyScript.boutonBuyBeeninstanciated == true) {
                // Unsubscribing before destroying keeps the static event from calling this handler
                // again once the button is gone.
                boutonBuyScript.buttonBuyClickedHere -= BuyButtonClicked;
                boutonBuyScript.destroyButton();
            }
        } else {
            // The static flag allows only one button at a time. The handler is subscribed only
            // when the button is created, so it is never added twice.
            if (boutonBuyScript.boutonBuyBeeninstanciated == false) {
                boutonBuyInstanciated = Instantiate(boutonBuyPrefab, boutonBuyPrefab.transform.position, Quaternion.identity) as GameObject;
                boutonBuyInstanciated.transform.SetParent(panelDuBas, false);
                boutonbuyscr = boutonBuyInstanciated.GetComponent<boutonBuyScript>();
                boutonBuyScript.buttonBuyClickedHere += BuyButtonClicked;
            } else {
            }
            // The cost is refreshed on every selection, even when the button already exists, so it
            // always matches the current node.
            int cout = TypeRessourceEnergetique.returnCoutSelonType(competenceSelectedNowString, levelSelectedNow, upgrade);
            // Any language value other than French falls back to the English label.
            if (langageGestionScript.langage == "French") {
                boutonbuyscr.updateAffichage(cout, "Apprendre");
            } else {
                boutonbuyscr.updateAffichage(cout, "Learn");
            }
        }

        // Reachable nodes show their title and a body text that depends on whether the level is
        // already unlocked. Unreachable nodes show a "?" title and an empty body.
        if (wmg_random_script.returnIfPerleEstAtteignable(NomDuSkill, level) == true) {
            bool niveauDejaDebloque = dictionaryCompetences[NomDuSkill].levelsUnlocked[level];
            InfosCompetencesTexte.text = TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(dictionaryCompetences[NomDuSkill].nomCompetence, true, niveauDejaDebloque);
            InfosCompetencesTitre.text = TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(dictionaryCompetences[NomDuSkill].nomCompetence, false, false);
        } else {
            InfosCompetencesTexte.text = string.Empty;
            InfosCompetencesTitre.text = "?";
        }
    }

    /// <summary>
    /// Limits the nuclear side effect to the first nuclear purchase.
    /// </summary>
    bool nucleaireDejaDcouvertBool;
    /// <summary>
    /// Acts on the selection stored by boutonSelected. When boutonBuyScript.conditionsOk is false,
    /// it returns early and the button stays in place.
    /// </summary>
    public void BuyButtonClicked() {
        if (boutonBuyScript.conditionsOk == false) {
            return;
        }
        // Records the purchase in the graph and in the skill, then removes the button before
        // applying the skill's effect.
        wmg_random_script.perleBought(competenceSelectedNowString, levelSelectedNow);
        dictionaryCompetences[competenceSelectedNowString].unlockedCompetence = true;
        dictionaryCompetences[competenceSelectedNowString].updateLevelOfCompetenceAuNiveauDuMenu(levelSelectedNow);
        boutonBuyScript.buttonBuyClickedHere -= BuyButtonClicked;
        boutonBuyScript.destroyButton();
        string nomDeCompetence = dictionaryCompetences[competenceSelectedNowString].nomCompetence;

        if (nomDeCompetence == TypeRessourceEnergetique.coalEnergy) {
            // Runs once per game. The first coal purchase raises coalclickedveryfirstTime and, on the
            // first difficulty, opens tutorial panel 3.
            if (firstimecoalForAPparitionInfosPanel == true) {
                // The event is null when it has no subscribers.
                if (coalclickedveryfirstTime != null) {
                    coalclickedveryfirstTime();
                }

                if (difficultyScreenScript.levelChoisi == 0) {
                    PanelInfosScript.instance.openPanel(canvasPageScience, 3, false, string.Empty, false);
                }

                firstimecoalForAPparitionInfosPanel = false;
            }
        }

        // Coal, oil, gas, nuclear and the two upgrade names go to the fossil technologies; every
        // other name goes to the else branch.
        if (nomDeCompetence == TypeRessourceEnergetique.coalEnergy || nomDeCompetence == TypeRessourceEnergetique.oilEnergy + TypeRessourceEnergetique.upgrade
                    || nomDeCompetence == TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade || nomDeCompetence == TypeRessourceEnergetique.gasEnergy
                    || nomDeCompetence == TypeRessourceEnergetique.oilEnergy|| nomDeCompetence == TypeRessourceEnergetique.nuclearEnergy) {
            // The second argument to updateTechnoDecouverte is true only for the coal and oil
            // upgrade names.
            if (nomDeCompetence == TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade) {
                TypesTechnosExisting.instance.typesFossilesScript.updateTechnoDecouverte(nomDeCompetence, true);
            } else if (nomDeCompetence == TypeRessourceEnergetique.oilEnergy + TypeRessourceEnergetique.upgrade) {
                TypesTechnosExisting.instance.typesFossilesScript.updateTechnoDecouverte(nomDeCompetence, true);
            } else {
                TypesTechnosExisting.instance.typesFossilesScript.updateTechnoDecouverte(nomDeCompetence, false);
            }

           if (nomDeCompetence == TypeRessourceEnergetique.nuclearEnergy && nucleaireDejaDcouvertBool == false) {
                nucleaireDejaDcouvertBool = true;
                // Fixed ranks 0 to 9, so dicoCountriesByRank must hold entries for those ten keys.
                for (int i = 0; i < 10; i++) {
                    WorldClass.instance.dicoCountriesByRank[i].paysPossedeDesCentrales = true;
                }
            }
        } else {
            // Hydro, wind, solar and any other name go to the green technologies; solidarite and
            // betterHeater trigger their own effects instead.
            if (nomDeCompetence != TypeRessourceEnergetique.solidarite && nomDeCompetence != TypeRessourceEnergetique.betterHeater) {
                TypesTechnosExisting.instance.typesGreensScript.updateTechnoDecouverte(nomDeCompetence);
            } else {
                if (nomDeCompetence == TypeRessourceEnergetique.solidarite) {
                    panelSolidarite.SetActive(true);
                    PrefabPanelSolidarite.updatespeedofcharge();
                } else if(nomDeCompetence == TypeRessourceEnergetique.betterHeater) {
                    WorldClass.instance.updatedamagesCold();
                }
            }
        }
        ActionbeenUnlockedThisTime = true;
    }

    /// <summary>
    /// Shown when solidarite is bought.
    /// </summary>
    public GameObject panelSolidarite;

    /// <summary>
    /// Pauses the game before showing the menu and resets the info texts to the default prompt. On
    /// the first opening only, it shows the first skill and, on difficulty 0, tutorial panel 2.
    /// Every opening refreshes the nodes and the selector.
    /// </summary>
    public void enabledthat() {
        PauseGameGestion.instance.forcedPause();
        gameObject.SetActive(true);
        if ("French" == langageGestionScript.langage) {
            InfosCompetencesTitre.text = "Arbre des sciences";
            InfosCompetencesTexte.text = "Sélectionnez une compétence";
        } else {
            InfosCompetencesTitre.text = "Science tree";
            InfosCompetencesTexte.text = "Select a skill";
        }
        if (firstClickonScienceButton) {
            wmg_random_script.displayFirstCOmpetence(false);

            if (difficultyScreenScript.levelChoisi == 0) {
                PanelInfosScript.instance.openPanel(canvasPageScience, 2, false, string.Empty, false);
            }
            firstClickonScienceButton = false;
        }
        wmg_random_script.updatePerles(false);
        wmg_random_script.resetAffichageSelector();
    }

    /// <summary>
    /// Reactivates the game view, removes any leftover buy button and calls
    /// GameItselfScriptable.enabledthat before hiding this menu. The first return to the map also
    /// changes the tutorial text.
    /// </summary>
    public void disableThat() {
        Game_itself.SetActive(true);
        // The handler is removed before the button is destroyed, as in boutonSelected, so a closed
        // menu keeps no subscription.
        if (boutonBuyScript.boutonBuyBeeninstanciated == true) {
            boutonBuyScript.buttonBuyClickedHere -= BuyButtonClicked;
            boutonBuyScript.destroyButton();
        }

        if (ActionbeenUnlockedThisTime) {
            ActionbeenUnlockedThisTime = false;
        }
        GameItselfScriptable.enabledthat();

        if (firstClickonGoBackMapButton) {
            PanelInfosScript.instance.changeText("tutorial_PremiereBoutonScience_Buyed_Et_retour_Map");
            firstClickonGoBackMapButton = false;

            
        }
        gameObject.SetActive(false);

    }
}
