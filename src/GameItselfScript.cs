/*
 * Runs the main game screen as a turn loop: Update starts the unTourDeJeu coroutine whenever none
 * is flagged running. Each unpaused turn consumes reserves, advances the calendar, updates points
 * and info panels, and refreshes the ranked-country label. The class also tracks up to ten
 * countries at war and the single blinking country. It places world-anchored icons (penalties and
 * a teddy) after converting map coordinates into canvas positions. Awake sets up the first game
 * once, opening a level-specific info panel or, on level 99, entering country selection, and the
 * click handlers swap between this screen and the menu, graph, options and ice pages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameItselfScript : MonoBehaviour
{
    private static GameItselfScript _instance;

    public GameObject canvasPageGame;
    public GameObject InGame_Menu;
    public GameObject pageGraphs;
    public PageGraphScript pageGraphScript;
    public GameObject pageGraphsResources;
    public PageGraphResourcesScript pageGraphResourcesScript;
    public GestionDesReservesScript gestionDesReservesScript;
    public Transform leMondeWhereToInstantiateTrans;
    private List<countryClass> listePaysEnGuerre;
    // Use this for initialization
    public static GameItselfScript instance
    {
        // Finds the scene instance on first access and keeps it across scene loads.
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<GameItselfScript>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }

        // Setup runs only on the first Awake of this component; the coroutine is created with the
        // current dureeTour and the war list starts empty.
        if (firstAwake)
        {
            FirstObjectifReached = false;
            coroutine = unTourDeJeu(dureeTour);
            listePaysEnGuerre = new List<countryClass>();
            PauseGameGestion.instance.forcePlay();
            PanelInfosScript.instance.infoSliderEnContinue();
            firstAwake = false;

            // Levels 0 to 4 each open a different info panel; level 99 clears the chosen country
            // and disables the interface so the player picks one on the map.
            if (difficultyScreenScript.levelChoisi == 0)
            {
                PanelInfosScript.instance.openPanel(canvasPageGame, 1, false, string.Empty, false);
            }

            if (difficultyScreenScript.levelChoisi == 1)
            {
                PanelInfosScript.instance.openPanel(canvasPageGame, 11, false, string.Empty, false);
            }
            if (difficultyScreenScript.levelChoisi == 2)
            {
                PanelInfosScript.instance.openPanel(canvasPageGame, 105, false, string.Empty, false);
            }
            if (difficultyScreenScript.levelChoisi == 3)
            {
                PanelInfosScript.instance.openPanel(canvasPageGame, 14, false, string.Empty, false);
            }
            if (difficultyScreenScript.levelChoisi == 4)
            {
                PanelInfosScript.instance.openPanel(canvasPageGame, 15, false, string.Empty, false);
            }
            if (difficultyScreenScript.levelChoisi == 99)
            {
                uneDifficulteClasseScript.payschoisi=string.Empty;
                deactivatesAllButtons(true);
            }
        }
        else
        {

        }
        
    }

    
    /// <summary>
    /// Makes the given country the tracked one, so nouvelIndexPaysLePlusRiche shows its rank from
    /// then on, resumes play unless the game was already paused, and opens a panel carrying the
    /// country name.
    /// </summary>
    public void paysClickedDansLeCadreDeLaSelectionPaysFreeMode(string nomPays, countryClass unpaysCountryclass)
    {
        Debug.Log("paysClickedDansLeCadreDeLaSelectionPaysFreeMode");
        uneDifficulteClasseScript.payschoisi = nomPays;
       

        nomDuPaysATraquer = nomPays;
        countryQUiDoitGagner = unpaysCountryclass;
        AgenceNotationScript.forceChangePaysATraquer(unpaysCountryclass);

        PauseGameGestion.instance.forcedPlayIfGameWasntPausedBeforeThenStayPaused();
        PanelInfosScript.instance.openPanel(canvasPageGame, 108, false, nomPays, false);
        
    }

    /// <summary>
    /// Passing true pauses the game, switches map clicks to country selection and hides every
    /// interface button behind a localized prompt; false restores the buttons and hides the prompt.
    /// With an empty button array, the prompt is left as it is.
    /// </summary>
    public void deactivatesAllButtons(bool deactivate)
    {
        if (deactivate)
        {
            PauseGameGestion.instance.forcedPause();
            MapColoredClickable.countrySelection = true;
        }
        else
        {
            MapColoredClickable.countrySelection = false;
        }
        for (int i = 0; i < BOutonsInterfaceGameObjects.Length; i++)
        {



            if (deactivate)
            {
                if (langageGestionScript.langage == "French")
                {
                    TextECHooseLeadingCountryText.text = "Choisissez votre future première puissance mondiale";
                }
                else
                {
                    TextECHooseLeadingCountryText.text = "Choose your leading country";
                }
                BOutonsInterfaceGameObjects[i].SetActive(false);
                

                TextECHooseLeadingCountryGameObj.SetActive(true);
            }
            else
            {
                BOutonsInterfaceGameObjects[i].SetActive(true);
                TextECHooseLeadingCountryGameObj.SetActive(false);
            }


        }
    }

    /// <summary>
    /// Stops the turn coroutine and clears the menu and graph references, which disableThat and
    /// clickGRAPH dereference.
    /// </summary>
    public void nullify()
    {
        Debug.Log("nullify called");
        stopcorout();
        InGame_Menu = null;
        pageGraphs = null;
    }

    public void optionButtonClicked()
    {
        canvasOptionsScreen.SetActive(true);
        canvasOptionsScreen.GetComponent<canvasOptionsScript>().init();
        this.gameObject.SetActive(false);
    }

    public GameObject panel_Above_World;
    public InGameMenuScript InGameMenuScriptable;
    public Image[] ImagesBOutonsInterface;
    public Button[] BOutonsInterface;
    public GameObject[] BOutonsInterfaceGameObjects;
    public GameObject TextECHooseLeadingCountryGameObj;
    public Text TextECHooseLeadingCountryText;

    public Text TextenomDuPayslePlusRiche;

    public bool readyToDiffuseTutorialScreen;

    public GameObject canvasOptionsScreen;
    public GameObject PinchToZoomGameObject;

    public Text textedebug;

    /// <summary>
    /// Current turn coroutine; Update replaces it each time it starts a new turn, and stopcorout
    /// stops it.
    /// </summary>
    private IEnumerator coroutine;
    /// <summary>
    /// Seconds each turn waits; DateJeuScript.changespeed sets it to 1, 0.75 or 0.5.
    /// </summary>
    public float dureeTour = 1.0f;
    private bool coroutHappenedOnce;
    /// <summary>
    /// True from the start of a turn until its end; while it is false, Update starts a new turn on
    /// its next frame.
    /// </summary>
    private bool coroutineIsRunning;

    private bool firstAwake = true;

    private bool apparitionPanelInfoQuandChinePremiere;
    private bool mustLauncheReprise;

    /// <summary>
    /// "rien" means the target country is not resolved yet; "-" means there is none, so the rank
    /// label is never refreshed.
    /// </summary>
    private string nomDuPaysATraquer = "rien";
    private countryClass countryQUiDoitGagner;
    /// <summary>
    /// Number of further turns during which an urgent message stays before the rank text returns.
    /// </summary>
    private int messageDeChangementEnCourscompteur = 0;

    public Transform pictoCharbonTrouve;
    public Transform pictoPenalite;


    public RectTransform canvasOfMine;
    public Camera cam;
    private Transform nouveauPictoPenalite;
    private Vector2 viewportPoint;
    private bool uneflecheEnPlace;
    private Vector2 positionMonde;
    /// <summary>
    /// 999 means no country is blinking.
    /// </summary>
    private int indexPaysClignotant = 999;
    /// <summary>
    /// Camera size ×10, used to divide penalty icon sizes.
    /// </summary>
    private float taillecamera = 1;

    public bool nounoursPlaced;
    public Transform pictonounourse;
    private Transform nounourstransform;
    public bool FirstObjectifReached;
    private GameObject objectnounours;

    private bool warjustachievedinfoalreadyappeared;


    public GameObject banquiseFAQ;

    /// <summary>
    /// One turn waits dureeTour seconds and then does the turn work only if it is still flagged
    /// running and the game is unpaused. Calling reprise during the wait makes this pass skip the
    /// work and lets Update start another pass on the next frame. A turn therefore lasts dureeTour
    /// seconds plus up to one frame.
    /// </summary>
    IEnumerator unTourDeJeu(float waitTime)
    {
        coroutineIsRunning = true;
        yield return new WaitForSeconds(waitTime);
        
        if (coroutineIsRunning)
        {
            if (!PauseGameGestion.instance.pauseGame)
            {
                // While a pinch-zoom is in progress, the reserves, date, points and panels are not
                // advanced, but the rank label below still refreshes.
                if (!PinchZoom2.actionEnCours)
                {
                    gestionDesReservesScript.activeConsommationReservesFossiles();



                    DateJeuScript.instance.updateTemps(textedebug);
                    PointsPlayerGestion.instance.updateCompteurTempsPourCalculPoints();

                    PanelInfosScript.instance.cyclePanelInfo();

                    // Shown once, only on level 3, when the tested country reaches first place.
                    if (!apparitionPanelInfoQuandChinePremiere && difficultyScreenScript.levelChoisi == 3 && AgenceNotationScript.countryclassPaysATested.rank <= 1)
                    {
                        PanelInfosScript.instance.openPanel(canvasPageGame, 16, false, string.Empty, false);
                        apparitionPanelInfoQuandChinePremiere = true;
                    }

                }
              

                

                coroutHappenedOnce = true;
                nouvelIndexPaysLePlusRiche();
            }
        }
        // Clearing the flag here, even after a paused or skipped turn, is what lets Update
        // schedule the next turn.
        coroutineIsRunning = false;
    }

    public void stopcorout()
    {
        // The coroutine is stopped only once at least one unpaused turn has completed; before
        // that, stop requests have no effect.
        if (coroutHappenedOnce)
        {
            StopCoroutine(coroutine);
            StopAllCoroutines();                        
        }
    }

    public void reprise()
    {
        coroutineIsRunning = false;
        
    }

    // Update is called once per frame
    void Update () {
        // Starts a turn whenever none is flagged running, reading dureeTour at that moment.
        if (!coroutineIsRunning)
        {
            coroutine = unTourDeJeu(dureeTour);
            StartCoroutine(coroutine);
        }
        else
        {

        }

        // Keeps the teddy pinned to its map point as the camera pans or zooms.
        if (nounoursPlaced)
        {
            replacenounourse();
        }



    }

    public void endallwars()
    {
        // The loop removes nothing itself; it ends only when the list shrinks through another
        // path, such as paysPlusEnguerre.
        while (listePaysEnGuerre.Count > 0)
        {
            listePaysEnGuerre[listePaysEnGuerre.Count - 1].finGuerre();
        }
    }
    public bool makeAppearPaysEnGuerre(countryClass unPays)
    {
        // At most ten countries can be at war at once; a country is listed only when startGuerre
        // reports success, and no duplicate check is made here.
        if (listePaysEnGuerre.Count < 10)
        {
            if (unPays.startGuerre())
            {
                listePaysEnGuerre.Add(unPays);
                return true;
            }
        }
        return false;
    }

    public void paysPlusEnguerre(countryClass unPays)
    {
               
        // Matches by Name, then removes the passed object itself, stopping after the first match.
        for (int i=0; i<listePaysEnGuerre.Count;i++)
        {
            if (listePaysEnGuerre[i].Name == unPays.Name)
            {
                listePaysEnGuerre.Remove(unPays);
                break;
            }
        }
        
    }

    public bool isthereStillPlaceForPaysEnguerre()
    {
        if(listePaysEnGuerre.Count < 10)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void nouvelIndexPaysLePlusRiche(string unTexteEnUrgence ="")
    {
        // On the first call, the target name comes from the level and is looked up among all
        // countries; an empty name switches to "-", and the rank label then stays as it is.
        if (nomDuPaysATraquer == "rien")
        {
            nomDuPaysATraquer = uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi);
            if (nomDuPaysATraquer != string.Empty)
            {
                for (int i = 0; i < WorldClass.instance.tousLesPays.Length; i++)
                {
                    if (WorldClass.instance.tousLesPays[i].Name == nomDuPaysATraquer)
                    {
                        countryQUiDoitGagner = WorldClass.instance.tousLesPays[i];
                        break;
                    }
                }

            }
            else
            {
                nomDuPaysATraquer = "-"; //ne pas afficher la zone de texte pour ce countdown free mode
            }
        }
        
        if (nomDuPaysATraquer != "-")
        {
            string textafteroridinalnumber = "\n" + countryQUiDoitGagner.Name; 

            // An urgent text is shown at once and then held: with the counter at 2, the next two
            // normal calls only count down (2→1, then 1→0), and the third shows the rank again.
            if (unTexteEnUrgence == string.Empty)
            {
                if (messageDeChangementEnCourscompteur <= 0)
                {
                    changetexterankinfo(textafteroridinalnumber);
                }
                else
                {
                    messageDeChangementEnCourscompteur--;
                }
            }
            else
            {
                messageDeChangementEnCourscompteur = 2;
                changetexterankinfo(unTexteEnUrgence);
            }
        }
    }

    /// <summary>
    /// Ranks above 2 take "eme" in French and their English ordinal; for example, rank 5 gives
    /// "5th\n" followed by the name, and rank 23 "23rd\n".
    /// </summary>
    public void changetexterankinfo(string texteApresNumero)
    {
        string texteAInsererEnTextMeshProUGUI = "-";
        if (countryQUiDoitGagner.rank == 1)
        {
            if (langageGestionScript.langage == "French")
            {
                texteAInsererEnTextMeshProUGUI = "1er" + texteApresNumero;
            }
            else
            {
                texteAInsererEnTextMeshProUGUI = "1st" + texteApresNumero;
            }
        }
        else if (countryQUiDoitGagner.rank == 2)
        {
            if (langageGestionScript.langage == "French")
            {
                texteAInsererEnTextMeshProUGUI = "2eme" + texteApresNumero;
            }
            else
            {
                texteAInsererEnTextMeshProUGUI = "2nd" + texteApresNumero;
            }
        }
        else
        {
            if (langageGestionScript.langage == "French")
            {
                texteAInsererEnTextMeshProUGUI = countryQUiDoitGagner.rank + "eme" + texteApresNumero;
            }
            else
            {
                // A tens digit of 1 forces "th", so 11 and 112 take "th", while 21 gives "21st"
                // and 22 gives "22nd".
                texteAInsererEnTextMeshProUGUI = countryQUiDoitGagner.rank + (countryQUiDoitGagner.rank % 100 / 10 == 1 ? "th" : countryQUiDoitGagner.rank % 10 == 1 ? "st" : countryQUiDoitGagner.rank % 10 == 2 ? "nd" : countryQUiDoitGagner.rank % 10 == 3 ? "rd" : "th") + texteApresNumero;
            }
        }

        TextenomDuPayslePlusRiche.text = texteAInsererEnTextMeshProUGUI;
    }

    public void destroyFlechePls()
    {
        // Stops the white blinking of the recorded country, but only if a marker is flagged as in
        // place.
        if (uneflecheEnPlace)
        {
            uneflecheEnPlace = false;

            if (indexPaysClignotant != 999)
            {
                WorldClass.instance.tousLesPays[indexPaysClignotant].stopClignotageBlanc();
            }

           
        }
    }


    public void placeFleche(int indexPays)
    {
        // Only one country blinks at a time: any previous one is stopped before the new index is
        // recorded and started.
        destroyFlechePls();

        indexPaysClignotant = indexPays;
        WorldClass.instance.tousLesPays[indexPaysClignotant].startClignotageBlanc();

        uneflecheEnPlace = true;
    }

    public void changesizeCamera(float taille)
    {
        // Stored ×10: with taille 0.5 it becomes 5, so a penalty of size 12 is drawn at ceil(12/5)
        // = 3.
        taillecamera = taille *10;
    }
    public void placePenalite(Vector2 coordVilleDisparue, Color32 uneCouleur, int unetaille)
    {
        // Map coordinates are hundredths of a world unit, offset by the world transform: 710
        // becomes 7.1 plus its x.
        float xvalue = (coordVilleDisparue.x /100)+ leMondeWhereToInstantiateTrans.position.x;
        float yvalue = (coordVilleDisparue.y /100)+ leMondeWhereToInstantiateTrans.position.y;

        positionMonde = new Vector2(xvalue, yvalue);

        viewportPoint = Camera.main.WorldToViewportPoint((Vector3)positionMonde);

        // The 0..1 viewport range is mapped to canvas coordinates centred on zero: viewport x 0.75
        // on a width of 800 gives 600 - 400 = 200.
        Vector2 screenposition = new Vector2((viewportPoint.x * canvasOfMine.sizeDelta.x) - (canvasOfMine.sizeDelta.x * 0.5f), (viewportPoint.y * canvasOfMine.sizeDelta.y) - (canvasOfMine.sizeDelta.y * 0.5f));

        nouveauPictoPenalite = Instantiate(pictoPenalite, (Vector3)screenposition, Quaternion.identity) as Transform;
        nouveauPictoPenalite.SetParent(panel_Above_World.transform);

        // The anchored position is set again after parenting, so it is expressed relative to
        // panel_Above_World.
        nouveauPictoPenalite.GetComponent<RectTransform>().anchoredPosition = screenposition;

        unetaille = Mathf.CeilToInt(unetaille / taillecamera);

        nouveauPictoPenalite.GetComponent<prefabPenaliteScript>().setup(positionMonde, canvasOfMine, uneCouleur, unetaille);


        uneflecheEnPlace = true;
    }

    public void placenounourseBanquise()
    {
        // Only one teddy exists at a time: an earlier one is destroyed before the new one is
        // created.
        if (nounoursPlaced)
        {
            Destroy(objectnounours);
        }
        Vector2 pointNounoursSurCarte = new Vector2(710, 1010);

        float xvalue = (pointNounoursSurCarte.x / 100) + leMondeWhereToInstantiateTrans.position.x;
        float yvalue = (pointNounoursSurCarte.y / 100) + leMondeWhereToInstantiateTrans.position.y;

        positionMonde = new Vector2(xvalue, yvalue);

        viewportPoint = Camera.main.WorldToViewportPoint((Vector3)positionMonde);

        Vector2 screenposition = new Vector2((viewportPoint.x * canvasOfMine.sizeDelta.x) - (canvasOfMine.sizeDelta.x * 0.5f), (viewportPoint.y * canvasOfMine.sizeDelta.y) - (canvasOfMine.sizeDelta.y * 0.5f));

        nounourstransform = Instantiate(pictonounourse, (Vector3)screenposition, Quaternion.identity) as Transform;
        nounourstransform.SetParent(panel_Above_World.transform);

        nounourstransform.GetComponent<RectTransform>().anchoredPosition = screenposition;
        // SetParent keeps world scale by adjusting local scale, so local scale is reset to 1 to
        // take on the parent's scale.
        nounourstransform.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        objectnounours = nounourstransform.gameObject;
        nounoursPlaced = true;
    }
    void replacenounourse()
    {
        // Uses the same conversion as placenounourseBanquise and runs every frame from Update
        // while nounoursPlaced is true.
        Vector2 pointNounoursSurCarte = new Vector2(710, 1010);

        float xvalue = (pointNounoursSurCarte.x / 100) + leMondeWhereToInstantiateTrans.position.x;
        float yvalue = (pointNounoursSurCarte.y / 100) + leMondeWhereToInstantiateTrans.position.y;

        positionMonde = new Vector2(xvalue, yvalue);

        viewportPoint = Camera.main.WorldToViewportPoint((Vector3)positionMonde);

        Vector2 screenposition = new Vector2((viewportPoint.x * canvasOfMine.sizeDelta.x) - (canvasOfMine.sizeDelta.x * 0.5f), (viewportPoint.y * canvasOfMine.sizeDelta.y) - (canvasOfMine.sizeDelta.y * 0.5f));

       

        nounourstransform.GetComponent<RectTransform>().anchoredPosition = screenposition;
    }


    public void enabledthat()
    {
        float tirage = UnityEngine.Random.Range(0f, 1f);

        // Range(0f, 1f) above 0.9 gives about a one-in-ten chance of placing the teddy each time
        // the screen is shown.
        if (tirage>0.9f)
        {
            placenounourseBanquise();
        }
       
        PauseGameGestion.instance.forcedPlayIfGameWasntPausedBeforeThenStayPaused();
        this.gameObject.SetActive(true);

        // The tutorial panel appears once, on level 0, the first time the screen is shown after
        // the flag is set.
        if (readyToDiffuseTutorialScreen)
        {
            if (difficultyScreenScript.levelChoisi == 0)
            {
                PanelInfosScript.instance.openPanel(canvasPageGame, 4, false, string.Empty, false);
                PinchToZoomGameObject.SetActive(true);
            }
            readyToDiffuseTutorialScreen = false;
        }
    }

    public void warJustAchieved(string nomdupays)
    {
        // Shows the panel at most once for this component, and only on level 1.
        if (!warjustachievedinfoalreadyappeared)
        {
            if (difficultyScreenScript.levelChoisi == 1)
            {
                PanelInfosScript.instance.openPanel(canvasPageGame, 13, false, nomdupays, false);
                warjustachievedinfoalreadyappeared = true;
            }
        }
    }

    public void disableThat()
    {
        // The teddy is removed on leaving, so Update stops moving it.
        if (nounoursPlaced)
        {
            Destroy(objectnounours);
            nounoursPlaced = false;
        }
        // Hands control to the in-game menu and clears the current info message before this screen
        // is hidden.
        InGame_Menu.SetActive(true);        
        InGameMenuScriptable.enabledthat();
        PanelInfosScript.instance.erasemessageactuel();
        this.gameObject.SetActive(false);
    }

    public void clickGRAPHResources()
    {
        // The page is activated before its appaearpageCourbe call, and this screen is hidden.
        pageGraphsResources.SetActive(true);
        this.gameObject.SetActive(false);
        pageGraphResourcesScript.appaearpageCourbe();
    }

    public void clickGroenland()
    {
        // Pauses the game before showing the ice page; nothing here resumes it.
        PauseGameGestion.instance.forcedPause();
        banquiseFAQ.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void clickGRAPH()
    {
        pageGraphs.SetActive(true);
        this.gameObject.SetActive(false);

        pageGraphScript.appaearpageCourbe();
    }
}
