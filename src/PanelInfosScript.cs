/*
 * Drives the in-game information ticker and opens full-screen tutorial panels, with one shared
 * instance. Another script calls cyclePanelInfo repeatedly. On every fourth call, or sooner when
 * an urgent message or a flush is pending, it does one of four things: clears the ticker, shows
 * the urgent text, looks for a newly found resource in a random affordable country and advertises
 * it with a map arrow, or erases the text currently shown. These paths share the pending text, the
 * urgent and flush flags and the arrow's country index. Purchase and first-coal-click events hide
 * the message once the player acts on it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class PanelInfosScript : MonoBehaviour
{


    public int BonusPremiereRevolutionIndustrielle = 1;

    public GameObject panelInfosGameObject;

    private GameObject panelInfosGameObjectInstanciated;

    public GameObject panelInfosSlider;
    public GameObject texteInfoSlider;
    public RectTransform texteInfoSliderTransform;
    public Text texteInfoSliderText;

    private bool apparitionInfoSlider;
    private bool infoSliderPresent;
    private bool disparitionInfoSlider;
    private bool infoSliderDure;
    private bool messageACaractereResourcePays;
    public string simpleTexteEnAttente = string.Empty;

    public string nomUniQueDeLaRessourcePromotionnee = string.Empty;
    static PanelInfosScript _instance;

    private bool FirstAwake = true;

    /// <summary>
    /// Returns the shared instance. The first time it is read before any Awake has registered one,
    /// it looks one up in the scene, and it stays null if the scene has none.
    /// </summary>
    public static PanelInfosScript instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PanelInfosScript>(); //Usefull if scene start from this scene
            }
            return _instance;
        }
    }

    /// <summary>
    /// The first instance to wake becomes the shared one, and any later copy destroys its own
    /// GameObject, so the getter never sees two.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
            _instance = this;

        else if (this != _instance)
            Destroy(gameObject);


        FirstAwake = true;

    }




    /// <summary>
    /// Pauses the game, then builds a panel from the prefab and shows the given page in it;
    /// numeroPage picks the text, and nounourshappye and nomdunpays are passed on to the panel.
    /// </summary>
    public void openPanel(GameObject canvasPage, int numeroPage, bool nounourshappye = false, string nomdunpays = "",
        bool showbuttonhighscore = false)
    {
        PauseGameGestion.instance.forcedPause();
        panelInfosGameObjectInstanciated = (GameObject)Instantiate(panelInfosGameObject,
            new Vector2(0, 0), Quaternion.identity);


        // Passing false keeps the prefab's local layout instead of its world position, so the
        // zeroed offsets below make its rect match its anchors inside the canvas page.
        panelInfosGameObjectInstanciated.transform.SetParent(canvasPage.transform, false);

        panelInfosGameObjectInstanciated.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        panelInfosGameObjectInstanciated.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);


        panelInfosGameObjectInstanciated.GetComponent<panelInfosItselfScript>().displayTexte(numeroPage, nounourshappye, nomdunpays);

    }

    public string nomressourceDOntLePanelInfo_Fait_LaPub = string.Empty;

    /// <summary>
    /// Country index the map arrow points to; set when a resource is advertised and put back to
    /// this starting value when the message is erased.
    /// </summary>
    private int indexDuPaysToFleche = 999;


    private bool messageUregntIncoming = false;
    private int compteurTours = 0;

    private bool flush = false;


    private bool popedLastInfosDisplayed = false;


    /// <summary>
    /// Queues a hint in French or English, chosen from the device language rather than the game's
    /// language setting. It marks the hint urgent, so the next cyclePanelInfo call shows it at
    /// once. On level 1 it also waits for the first coal click to hide it.
    /// </summary>
    public void infoSliderEnContinue()
    {
        string lelangageUser = Application.systemLanguage.ToString();
        if ("French" == lelangageUser)
        {
            simpleTexteEnAttente = "Cliquez sur le bouton \"Science\"";
        }
        else
        {
            simpleTexteEnAttente = "Click on Science Button";
        }


        messageUregntIncoming = true;

        if (difficultyScreenScript.levelChoisi == 1)
        {
            InGameMenuScript.coalclickedveryfirstTime += coalhasbeenclickedfirstTime;
        }

    }

    /// <summary>
    /// Runs once, because it unsubscribes itself before hiding the message, so later coal clicks
    /// leave the ticker alone.
    /// </summary>
    void coalhasbeenclickedfirstTime()
    {
        InGameMenuScript.coalclickedveryfirstTime -= coalhasbeenclickedfirstTime;
        destroyMessageAFfichedActuellement();
    }


    bool showtutoQuandBonneRessourceShowUp = true;
    /// <summary>
    /// While the resource is absent, tutorial page 5 opens on level 0 at each call. The first time
    /// it is present, page 6 opens on level 0 and the flag is cleared on any level, so neither page
    /// opens again.
    /// </summary>
    public void checkTypeRessourcePourTutorial(bool ressourcepresente)
    {
        if (showtutoQuandBonneRessourceShowUp)
        {
            if (ressourcepresente)
            {


                if (difficultyScreenScript.levelChoisi == 0)
                {
                    instance.openPanel(canvasCountryGestion.instance.canvasCountryPage, 6, false, string.Empty, false);
                }



                showtutoQuandBonneRessourceShowUp = false;
            }
            else
            {


                if (difficultyScreenScript.levelChoisi == 0)
                {
                    instance.openPanel(canvasCountryGestion.instance.canvasCountryPage, 5, false, string.Empty, false);
                }

            }
        }
    }

    /// <summary>
    /// Hides the ticker when the bought resource has the unique name the ticker is advertising.
    /// </summary>
    public void checkNomRessourceAChetee(string nomressource)
    {
        if (nomressource == nomressourceDOntLePanelInfo_Fait_LaPub)
        {
            destroyMessageAFfichedActuellement();
        }
        else
        {
        }

    }


    int compteur;


    /// <summary>
    /// Makes as many random draws as there are countries, with repeats allowed, so one country can
    /// be checked twice and another never. It stops at the first drawn country that has new
    /// resources, whose activation cost the player can pay, and that is neither at war nor flashing
    /// white. It then writes the message, remembers the resource and the country for the arrow, and
    /// listens for the purchase. With 10 countries that is at most 10 draws; if none qualifies, the
    /// pending text is left untouched.
    /// </summary>
    public void checkNouvellesRessources()
    {


        compteur = WorldClass.instance.tousLesPays.Length;

        while (compteur > 0)
        {
            compteur--;

            int RandomintPaysQuionVaChecker = UnityEngine.Random.Range(0, WorldClass.instance.tousLesPays.Length);
            List<RessourceDecouverteTemporairement> lesNouvellesRessources = WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].searchNouvellesRessources();

            if (lesNouvellesRessources.Count > 0)
            {
                if (PointsPlayerGestion.instance.pointsPlayer >= canvasCountryScreenScript.returnCoutActivationResource(WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].rank, WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].nbVillesMax, WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].returnWealthCountry()) && !WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].EnGuerre && !WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].paysClignoteBlanc)
                {

                    int RandomRessourceAAfficher = UnityEngine.Random.Range(0, lesNouvellesRessources.Count);

                    if ("French" == langageGestionScript.langage)
                    {
                        simpleTexteEnAttente = TypeRessourceEnergetique.returnTexteDansBonLangageSelonType(lesNouvellesRessources[RandomRessourceAAfficher].nomTypeRessourceDeBase, false, false) + " trouvé";
                        // Chooses the French preposition from the country name: names ending in e
                        // take en and others take au, so a name ending in a gives au. The lists
                        // below override this for names ending in e that take au, names that take
                        // à, and plural names that take aux.
                        string simplecaracterepays = " en ";

                        string nomPays = WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].Name;
                        if (nomPays[(nomPays.Length - 1)].ToString() != "e")
                        {
                            simplecaracterepays = " au ";
                        }

                        if (nomPays == "Belize" || nomPays == "Suriname" || nomPays == "Mozambique" || nomPays == "Zimbabwe" || nomPays == "Cambodge")
                        {
                            simplecaracterepays = " au ";
                        }


                        if (nomPays == "Cuba" ||
                            nomPays == "Djibouti" ||
                            nomPays == "Grenade" ||
                            nomPays == "Haïti" ||
                            nomPays == "Madagascar" ||
                            nomPays == "Oman" ||
                            nomPays == "Panama" ||
                            nomPays == "Porto Rico" ||
                            nomPays == "Taïwan")
                        {
                            simplecaracterepays = " à ";
                        }

                        if (nomPays == "États Unis d'Amérique" || nomPays == "Philippines")
                        {
                            simplecaracterepays = " aux ";
                        }



                        simpleTexteEnAttente = simpleTexteEnAttente + simplecaracterepays + WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].Name;
                    }
                    else
                    {
                        simpleTexteEnAttente = TypeRessourceEnergetique.returnTexteDansBonLangageSelonType
                            (lesNouvellesRessources[RandomRessourceAAfficher].nomTypeRessourceDeBase, false, false) + " found in " + WorldClass.instance.tousLesPays[RandomintPaysQuionVaChecker].Name;
                    }

                    // The handler removes itself on the first purchase event and sets flush, which
                    // clears the ticker on the next cycle.
                    canvasCountryScreenScript.ressourceDontCestLaPromotionAEteAcheteeIci += ressourceDontCestLaPromotionAEteAcheteeFonction;

                    nomUniQueDeLaRessourcePromotionnee = lesNouvellesRessources[RandomRessourceAAfficher].retourneNomUniqueDeLaSource();

                    // Same unique source name as above; this copy is the one
                    // checkNomRessourceAChetee compares the bought resource against.
                    nomressourceDOntLePanelInfo_Fait_LaPub = lesNouvellesRessources[RandomRessourceAAfficher].retourneNomUniqueDeLaSource();


                    indexDuPaysToFleche = RandomintPaysQuionVaChecker;
                    break;

                }
            }
            else
            {
            }
        }

    }

    /// <summary>
    /// Removes itself and sets flush, so the next cyclePanelInfo call clears the text and the arrow
    /// without waiting for the four-call counter.
    /// </summary>
    private void ressourceDontCestLaPromotionAEteAcheteeFonction()
    {
        canvasCountryScreenScript.ressourceDontCestLaPromotionAEteAcheteeIci -= ressourceDontCestLaPromotionAEteAcheteeFonction;

        flush = true;

    }

    /// <summary>
    /// Replaces any pending text; it is shown, upper-cased, on the next cyclePanelInfo call
    /// regardless of the counter.
    /// </summary>
    public void addSomethingInTheInfoPanelInUrgenceEnEffacantToutCeQuIlYAvaitAvant(string untexte)
    {
        messageUregntIncoming = true;
        simpleTexteEnAttente = untexte;
    }
    int compteurUpdate = 0;

    /// <summary>
    /// On each firing the priority is flush, then urgent text, then a new search when nothing is
    /// pending, else erasing what is shown. A found resource leaves its text pending, so the next
    /// firing erases it and the one after searches again. With a quiet queue, a message stays up
    /// for four calls and the ticker then stays empty for four more.
    /// </summary>
    public void cyclePanelInfo()
    {
        compteurTours++;

        if (compteurTours > 3 || messageUregntIncoming || flush)
        {
            compteurTours = 0;

            if (flush)
            {
                // Clears both the shown and the pending text, removes the arrow and hides the
                // slider.
                texteInfoSliderText.text = string.Empty;
                simpleTexteEnAttente = string.Empty;
                flush = false;

                GameItselfScript.instance.destroyFlechePls();
                panelInfosSlider.SetActive(false);
            }
            else if (messageUregntIncoming)
            {
                // Urgent text is removed from the queue once shown, so the next firing searches
                // rather than erasing; if that search finds nothing, this text stays on screen.
                texteInfoSliderText.text = simpleTexteEnAttente.ToUpper();
                messageUregntIncoming = false;

                panelInfosSlider.SetActive(true);

                simpleTexteEnAttente = string.Empty;
            }
            else if (simpleTexteEnAttente == string.Empty)
            {
                checkNouvellesRessources();

                // Only a successful search changes the display, so a failed one leaves whatever
                // was shown before.
                if (simpleTexteEnAttente != string.Empty)
                {
                    apparitionInfoSlider = true;

                    texteInfoSliderText.text = simpleTexteEnAttente.ToUpper();

                    panelInfosSlider.SetActive(true);

                    GameItselfScript.instance.placeFleche(indexDuPaysToFleche);
                }
            }
            else
            {


                erasemessageactuel();
            }
        }
    }


    /// <summary>
    /// Acts only while the slider is visible: it resets the arrow index, removes the arrow, hides
    /// the slider and drops the pending text.
    /// </summary>
    public void erasemessageactuel()
    {
        if (panelInfosSlider.activeSelf)
        {
            indexDuPaysToFleche = 999;
            panelInfosSlider.SetActive(false);
            GameItselfScript.instance.destroyFlechePls();
            panelInfosSlider.SetActive(false);
            simpleTexteEnAttente = string.Empty;
        }
    }

    public void changeText(string cas)
    {
    }

    private bool destroyDemanded;

    /// <summary>
    /// Hides the slider on every call. Only the first call ever, while popedLastInfosDisplayed is
    /// still false, also drops the pending text and removes the arrow.
    /// </summary>
    void destroyMessageAFfichedActuellement()
    {
        destroyDemanded = true;

        if (destroyDemanded)
        {
            apparitionInfoSlider = false;

            if (!popedLastInfosDisplayed)
            {
                simpleTexteEnAttente = string.Empty;
                popedLastInfosDisplayed = true;
                GameItselfScript.instance.destroyFlechePls();
            }
            panelInfosSlider.SetActive(false);


            destroyDemanded = false;

        }
    }
}
