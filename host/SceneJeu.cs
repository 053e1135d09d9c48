// Scene 2, the game, built in code in place of Unity's scene file: the map and its camera, the
// game's managers, the game screen and its pages, their prefabs and the scene values the game needs.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The map's size in world units (its pixels / 100), and so its place: world = pixel/100 + (-10.2, -5.5).</summary>
    const float largeurCarte = 20.4f, hauteurCarte = 11f;

    static void Jeu()
    {
        Transform jeu = Objet("Jeu").transform;

        GameObject camera = Objet("Main Camera", jeu);
        camera.transform.position = new Vector3(0, 0, -10);
        Camera cam = camera.AddComponent<Camera>();
        cam.orthographicSize = largeurCarte / 2f * Screen.height / Screen.width;
        PinchZoom2 zoom = camera.AddComponent<PinchZoom2>();
        zoom.camera = cam;

        GameObject monde = Objet("leMonde", jeu);
        monde.transform.position = new Vector3(-largeurCarte / 2f, -hauteurCarte / 2f, 0);
        BoxCollider2D collider = monde.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(largeurCarte, hauteurCarte);
        collider.offset = new Vector2(largeurCarte / 2f, hauteurCarte / 2f);
        Texture2D carte = Resources.Load<Texture2D>("carteCouleurs");
        MapColoredClickable carteCliquable = monde.AddComponent<MapColoredClickable>();
        carteCliquable.myTexture = carte;
        carteCliquable.texturePainterScript = monde.AddComponent<TexturePainterSave>();
        carteCliquable.texturePainterScript.TextureDesPaysEnCouleurs = carte;
        PeindreSurMAP_Script peintre = monde.AddComponent<PeindreSurMAP_Script>();
        peintre.TextureDesPaysEnCouleurs = carte;
        zoom.ZoomA = Objet("ZoomA", monde.transform, false);
        zoom.ZoomB = Objet("ZoomB", monde.transform, false);
        zoom.ZoomC = Objet("ZoomC", monde.transform, false);
        zoom.ZoomD = Objet("ZoomD", monde.transform, false);

        GameObject systeme = Objet("Systeme", jeu);
        WorldClass world = systeme.AddComponent<WorldClass>();
        world.intensiteEnergetiqueCoal = 1;
        world.intensiteEnergetiqueOil = 1;
        world.intensiteEnergetiqueGas = 1;
        world.intensiteEnergetiqueNucleaire = 1;
        systeme.AddComponent<langageGestionScript>();
        systeme.AddComponent<PauseGameGestion>();
        systeme.AddComponent<PointsPlayerGestion>().pointsPlayer = 10;
        systeme.AddComponent<TypesTechnosExisting>();
        systeme.AddComponent<AgenceNotationScript>();
        systeme.AddComponent<GestionDesReservesScript>();
        rankingGestionScript classement = systeme.AddComponent<rankingGestionScript>();
        canvasCountryGestion gestionPays = systeme.AddComponent<canvasCountryGestion>();
        PanelInfosScript infos = systeme.AddComponent<PanelInfosScript>();
        infos.panelInfosGameObject = PanneauInfos();
        ouraganGestionScript ouragans = systeme.AddComponent<ouraganGestionScript>();
        ouragans.ouraganPrefab = Player.Prefab(Objet("ouragan"));
        ouragans.ouraganPrefab.AddComponent<SpriteRenderer>();
        ouragans.ouraganPrefab.AddComponent<ouraganScript>();
        systeme.AddComponent<growthGestionScript>();

        GameObject page = Objet("canvasPageGame", jeu);
        GameItselfScript partie = page.AddComponent<GameItselfScript>();
        partie.dureeTour = 1;
        partie.canvasPageGame = page;
        partie.canvasOfMine = (RectTransform)page.transform;
        partie.canvasOfMine.sizeDelta = new Vector2(Screen.width, Screen.height);
        partie.leMondeWhereToInstantiateTrans = monde.transform;
        partie.cam = cam;
        partie.pictoPenalite = Player.Prefab(Objet("pictoPenalite")).transform;
        partie.pictoPenalite.gameObject.AddComponent<prefabPenaliteScript>();
        partie.pictonounourse = Player.Prefab(Objet("nounours")).transform;
        partie.pictonounourse.gameObject.AddComponent<nounourspictobanquise>();
        zoom.gameitself = partie;
        zoom.PlanColoredScript = carteCliquable;
        zoom.Zoom1 = Objet("Zoom1", monde.transform);
        DateJeuScript date = page.AddComponent<DateJeuScript>();
        date.accelerometrePanel = Objet("accelerometrePanel", page.transform, false);
        for (int vitesse = 0; vitesse < 3; vitesse++)
            Bouton("vitesse" + vitesse, date.accelerometrePanel.transform, date, "changespeed", vitesse);
        date.textePause = Objet("textePause", page.transform, false);
        date.bullePause = Objet("bullePause", page.transform, false);
        partie.BOutonsInterfaceGameObjects = new[]
        {
            Bouton("boutonScience", page.transform, partie, "disableThat"),
            Bouton("boutonGraph", page.transform, partie, "clickGRAPH"),
            Bouton("boutonGraphResources", page.transform, partie, "clickGRAPHResources"),
            Bouton("boutonRanking", page.transform, classement, "boutonRankingClicked"),
            Bouton("boutonOptions", page.transform, partie, "optionButtonClicked"),
            Bouton("boutonDate", page.transform, date, "showacceleromettre"),
        };
        partie.TextECHooseLeadingCountryGameObj = Objet("TextECHooseLeadingCountryGameObj", page.transform, false);
        partie.TextECHooseLeadingCountryText = Ajoute<Text>("TextECHooseLeadingCountryText", partie.TextECHooseLeadingCountryGameObj.transform);
        page.AddComponent<pointsplayerArgentUpdateScript>();
        peintre.btLitCitiesScript = page.AddComponent<btLitCities>();
        page.AddComponent<BtGraphScript>();
        world.CompteurEnergieHeader = Objet("CompteurEnergieHeader", page.transform);
        world.CompteurEnergieHeader.AddComponent<compteurEnergieHeader>();

        GameObject science = Objet("canvasPageScience", jeu);
        InGameMenuScript menu = science.AddComponent<InGameMenuScript>();
        WMG_RandomGraph arbre = science.AddComponent<WMG_RandomGraph>();
        menu.wmg_random_script = arbre;
        menu.Game_itself = page;
        menu.GameItselfScriptable = partie;
        menu.boutonBuyPrefab = BoutonAchat();
        arbre.inGameMenuScript1 = menu;
        arbre.panel = Objet("panelArbre", science.transform);
        arbre.emptyGraphPrefab = Player.Prefab(Objet("grapheArbre"));
        arbre.emptyGraphPrefab.AddComponent<WMG_Random_Graph>();
        arbre.empytBulleChiffre = Player.Prefab(Objet("bulle"));
        arbre.empytBulleChiffre.AddComponent<emptyBulleChiffre>();
        Bouton("boutonRetourScience", science.transform, menu, "disableThat");
        menu.panelSolidarite = Objet("panelSolidarite", page.transform, false);
        menu.panelSolidarite.AddComponent<PrefabPanelSolidarite>();

        GameObject pagePays = Objet("canvasCountryPage", jeu, false);
        gestionPays.canvasCountryPage = pagePays;
        gestionPays.countryGestionScreen = pagePays;
        canvasCountryScreenScript ecranPays = pagePays.AddComponent<canvasCountryScreenScript>();
        gestionPays.canvasCountryScreenScript1 = ecranPays;
        ecranPays.boutonBuyPrefab = menu.boutonBuyPrefab;
        ecranPays.panelUneRessource = Player.Prefab(Objet("panelUneRessource"));
        ecranPays.panelUneRessource.AddComponent<PageCountry_PanelNewResourceScript>();
        Bouton("boutonRessource", ecranPays.panelUneRessource.transform, ecranPays.panelUneRessource.GetComponent<PageCountry_PanelNewResourceScript>(), "ResourceClicked");
        ecranPays.unDevicePrefab = Player.Prefab(Objet("pictoDevice"));
        pictoDeviceEcranCountryScript picto = ecranPays.unDevicePrefab.AddComponent<pictoDeviceEcranCountryScript>();
        Bouton("boutonDevice", ecranPays.unDevicePrefab.transform, picto, "onClickShowMeExplanationsAboutThisDevice");
        ecranPays.panelWar = Objet("panelWar", pagePays.transform, false);
        Bouton("boutonEndWar", ecranPays.panelWar.transform, ecranPays, "clickEndWar");
        ecranPays.BoutonPourAllerAuxDevicesOuAuxRessources = Bouton("boutonDevicesOuRessources", pagePays.transform, ecranPays, "showPanelDevices");
        Bouton("boutonRetourPays", pagePays.transform, gestionPays, "boutonGetBackToMapClicked");

        GameObject graphes = Objet("pageGraphs", jeu, false);
        partie.pageGraphs = graphes;
        partie.pageGraphScript = graphes.AddComponent<PageGraphScript>();
        partie.pageGraphScript.Game_itself = page;
        WMG_X_Tutorial camembert = graphes.AddComponent<WMG_X_Tutorial>();
        partie.pageGraphScript.wmg_X_tuto_Script = camembert;
        peintre.WMG_X_TutorialScript = camembert;
        camembert.emptyGraphPrefab = Player.Prefab(Objet("grapheCamembert"));
        camembert.emptyGraphPrefab.AddComponent<WMG_Pie_Graph>();
        Bouton("boutonRetourGraph", graphes.transform, partie.pageGraphScript, "disableThat");

        GameObject courbes = Objet("pageGraphsResources", jeu);
        partie.pageGraphsResources = courbes;
        partie.pageGraphResourcesScript = courbes.AddComponent<PageGraphResourcesScript>();
        partie.pageGraphResourcesScript.Game_itself = page;
        WMG_CourbeResources courbe = Ajoute<WMG_CourbeResources>("courbe", courbes.transform);
        partie.pageGraphResourcesScript.wmg_X_curb = courbe;
        world.wmg_courbeScript = courbe;
        courbe.inGameMenuScript1 = menu;
        courbe.emptyGraphPrefab = Player.Prefab(Objet("grapheCourbes"));
        courbe.emptyGraphPrefab.AddComponent<WMG_Axis_Graph>();
        Bouton("boutonRetourCourbes", courbes.transform, partie.pageGraphResourcesScript, "disableThat");

        classement.menuRanking = Objet("menuRanking", jeu, false);
        classement.menuRanking.AddComponent<menuRankings>();
        Bouton("boutonRetourRanking", classement.menuRanking.transform, classement, "boutonGetBackToMapClicked");

        partie.canvasOptionsScreen = Objet("canvasOptionsScreen", jeu, false);
        canvasOptionsScript options = partie.canvasOptionsScreen.AddComponent<canvasOptionsScript>();
        options.gameitslef = partie;
        Bouton("boutonRetourJeu", partie.canvasOptionsScreen.transform, options, "returnGameScreen");
        Bouton("boutonAbandon", partie.canvasOptionsScreen.transform, options, "replay");

        partie.banquiseFAQ = Objet("banquiseFAQ", jeu, false);
        canvasFASScript faq = partie.banquiseFAQ.AddComponent<canvasFASScript>();
        Bouton("boutonRetourFAQ", partie.banquiseFAQ.transform, faq, "buttoncbackMapClicked");

        GameObject fin = Objet("panelEndGame", jeu, false);
        world.panelEndGame = fin;
        peintre.panelEndGame = fin;
        world.panelEndGameScript = peintre.panelEndGameScript = fin.AddComponent<canvasVictoryOrDefeatScreenScript>();
        Bouton("boutonNext", fin.transform, world.panelEndGameScript, "loadUnlockScreen");
    }

    /// <summary>The info panel prefab, with its OK and retry buttons.</summary>
    static GameObject PanneauInfos()
    {
        GameObject panneau = Player.Prefab(Objet("panelInfos"));
        panelInfosItselfScript script = panneau.AddComponent<panelInfosItselfScript>();
        script.boutonGameObj = Bouton("boutonOK", panneau.transform, script, "closePanel").GetComponent<Button>();
        script.boutonOKTexte = Ajoute<Text>("boutonOKTexte", script.boutonGameObj.transform);
        script.boutonRetry = Bouton("boutonRetry", panneau.transform, script, "boutonRetryClicked", null, false);
        script.boutonRetryTexte = Ajoute<Text>("boutonRetryTexte", script.boutonRetry.transform);
        return panneau;
    }

    /// <summary>The buy button prefab of the science tree and the country page.</summary>
    static GameObject BoutonAchat()
    {
        GameObject bouton = Player.Prefab(Objet("boutonBuy"));
        boutonBuyScript script = bouton.AddComponent<boutonBuyScript>();
        bouton.AddComponent<Image>();
        bouton.AddComponent<Button>().onClick.AddPersistentListener(script, "clickedbutton");
        script.nomBouton = Ajoute<Text>("nomBouton", bouton.transform);
        return bouton;
    }
}
