// Scene 2, the game, built in code in place of Unity's scene file: the map and its camera, the
// game's managers, the game screen and its pages, their prefabs and the scene values the game needs.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The map's size in world units (its pixels / 100), and so its place: world = pixel/100 + (-10.2, -5.5).</summary>
    const float largeurCarte = 20.4f, hauteurCarte = 11f;

    /// <summary>
    /// Builds scene 2 under one root, Jeu: the camera, the map with its painters, a Systeme object
    /// holding the managers, and then the game page and the pages it opens. Each script's fields
    /// are wired to the objects just made. TexturePainterSave's Start uses the instances of
    /// InGameMenuScript, WorldClass, PeindreSurMAP_Script and rankingGestionScript, so all of them
    /// must be built here before the scene starts.
    /// </summary>
    static void Jeu()
    {
        Transform jeu = Objet("Jeu").transform;

        GameObject camera = Objet("Main Camera", jeu);
        // At z = -10 the camera sits in front of the map, which is at z = 0.
        camera.transform.position = new Vector3(0, 0, -10);
        Camera cam = camera.AddComponent<Camera>();
        // The orthographic size is half the visible height, so the map's width fills the screen:
        // at 1920×1080 it is 10.2 × 1080 / 1920 = 5.74, giving a view 20.4 wide and 11.48 high, a
        // little more than the map's 11.
        cam.orthographicSize = largeurCarte / 2f * Screen.height / Screen.width;
        PinchZoom2 zoom = camera.AddComponent<PinchZoom2>();
        zoom.camera = cam;

        GameObject monde = Objet("leMonde", jeu);
        // Putting the origin at the map's bottom-left corner, (-10.2, -5.5), centres the map on
        // the world origin.
        monde.transform.position = new Vector3(-largeurCarte / 2f, -hauteurCarte / 2f, 0);
        BoxCollider2D collider = monde.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(largeurCarte, hauteurCarte);
        // The offset moves the box from that corner to the map's centre, so the collider covers
        // exactly the 20.4 by 11 map.
        collider.offset = new Vector2(largeurCarte / 2f, hauteurCarte / 2f);
        // One coloured-country texture serves the clickable map, the country builder and the
        // painter; TexturePainterSave sizes the city texture from it and keys its countries by its
        // colours.
        Texture2D carte = Resources.Load<Texture2D>("carteCouleurs");
        MapColoredClickable carteCliquable = monde.AddComponent<MapColoredClickable>();
        carteCliquable.myTexture = carte;
        carteCliquable.texturePainterScript = monde.AddComponent<TexturePainterSave>();
        carteCliquable.texturePainterScript.TextureDesPaysEnCouleurs = carte;
        PeindreSurMAP_Script peintre = monde.AddComponent<PeindreSurMAP_Script>();
        peintre.TextureDesPaysEnCouleurs = carte;
        // The four zoom markers start as inactive children of the map; Zoom1, added further down,
        // starts active.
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
        langageGestionScript langue = systeme.AddComponent<langageGestionScript>();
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
        // The hurricane prefab is made from a fresh object and then given its sprite renderer and
        // its script.
        ouragans.ouraganPrefab = Player.Prefab(Objet("ouragan"));
        ouragans.ouraganPrefab.AddComponent<SpriteRenderer>();
        ouragans.ouraganPrefab.AddComponent<ouraganScript>();

        // The game page starts active; of the pages it opens, only the science and resource-curve
        // pages also start active.
        GameObject page = Page("canvasPageGame", jeu);
        GameItselfScript partie = page.AddComponent<GameItselfScript>();
        partie.dureeTour = 1;
        partie.canvasPageGame = page;
        partie.canvasOfMine = (RectTransform)page.transform;
        partie.leMondeWhereToInstantiateTrans = monde.transform;
        partie.cam = cam;
        partie.InGame_Menu = Page("canvasPageScience", jeu);
        // The info slider lives on the game page, while the info panel itself is a prefab.
        infos.panelInfosSlider = Objet("panelInfosSlider", page.transform);
        infos.texteInfoSliderText = Ajoute<Text>("texteInfoSliderText", infos.panelInfosSlider.transform);
        infos.texteInfoSlider = infos.texteInfoSliderText.gameObject;
        infos.texteInfoSliderTransform = (RectTransform)infos.texteInfoSlider.transform;
        world.temperatureGameoBjTexte = Ajoute<Text>("temperatureGameoBjTexte", page.transform);
        partie.pictoPenalite = Player.Prefab(Objet("pictoPenalite")).transform;
        partie.pictoPenalite.gameObject.AddComponent<prefabPenaliteScript>();
        partie.pictonounourse = Player.Prefab(Objet("nounours")).transform;
        partie.pictonounourse.gameObject.AddComponent<nounourspictobanquise>();
        zoom.gameitself = partie;
        zoom.PlanColoredScript = carteCliquable;
        zoom.Zoom1 = Objet("Zoom1", monde.transform);
        DateJeuScript date = page.AddComponent<DateJeuScript>();
        date.accelerometrePanel = Objet("accelerometrePanel", page.transform, false);
        // Three speed buttons each call changespeed with their own number, 0, 1 or 2, on the
        // hidden accelerometer panel.
        for (int vitesse = 0; vitesse < 3; vitesse++)
            Bouton("vitesse" + vitesse, date.accelerometrePanel.transform, date, "changespeed", vitesse);
        Image[] fleches = new Image[6];
        for (int i = 0; i < 6; i++) fleches[i] = Ajoute<Image>("flechevitesse" + i, date.accelerometrePanel.transform);
        // The six arrows are handed out in order: index 0 to flechevitesse1_1, indexes 1 and 2 to
        // the 2_ pair, and indexes 3 to 5 to the 3_ triple.
        date.flechevitesse1_1 = fleches[0]; date.flechevitesse2_1 = fleches[1]; date.flechevitesse2_2 = fleches[2];
        date.flechevitesse3_1 = fleches[3]; date.flechevitesse3_2 = fleches[4]; date.flechevitesse3_3 = fleches[5];
        date.textePause = Objet("textePause", page.transform, false);
        date.bullePause = Objet("bullePause", page.transform, false);
        date.bullePauseRectTrans = (RectTransform)date.bullePause.transform;
        // The date button opens the accelerometer panel through showacceleromettre; the month and
        // year texts are its children.
        GameObject boutonDate = Bouton("boutonDate", page.transform, date, "showacceleromettre");
        date.texteDateGameObjectMois = Ajoute<Text>("texteDateGameObjectMois", boutonDate.transform);
        date.texteDateGameObjectAnnee = Ajoute<Text>("texteDateGameObjectAnnee", boutonDate.transform);
        // The order of this array matters: index 1 must be boutonGraph, because the lit-cities
        // count text is put under that entry below. Texte returns the button itself while it fills
        // a langue label.
        partie.BOutonsInterfaceGameObjects = new[]
        {
            Bouton("boutonScience", page.transform, partie, "disableThat"),
            Texte(Bouton("boutonGraph", page.transform, partie, "clickGRAPH"), out langue.texteBoutonLitCities),
            Texte(Bouton("boutonGraphResources", page.transform, partie, "clickGRAPHResources"), out langue.texteBoutonFossileProduction),
            Texte(Bouton("boutonRanking", page.transform, classement, "boutonRankingClicked"), out langue.texteBoutonRankings),
            Bouton("boutonOptions", page.transform, partie, "optionButtonClicked"),
            boutonDate,
        };
        partie.TextECHooseLeadingCountryGameObj = Objet("TextECHooseLeadingCountryGameObj", page.transform, false);
        partie.TextECHooseLeadingCountryText = Ajoute<Text>("TextECHooseLeadingCountryText", partie.TextECHooseLeadingCountryGameObj.transform);
        page.AddComponent<pointsplayerArgentUpdateScript>();
        peintre.btLitCitiesScript = page.AddComponent<btLitCities>();
        peintre.btLitCitiesScript.nbVillesLitBlanc = Ajoute<Text>("nbVillesLitBlanc", partie.BOutonsInterfaceGameObjects[1].transform);
        BtGraphScript jauge = page.AddComponent<BtGraphScript>();
        jauge.aiguille = Ajoute<Image>("aiguille", page.transform).gameObject;
        jauge.imageDemiCercle = Ajoute<Image>("imageDemiCercle", page.transform).gameObject;
        world.CompteurEnergieHeader = Objet("CompteurEnergieHeader", page.transform);
        world.CompteurEnergieHeader.AddComponent<compteurEnergieHeader>();

        // The science page was created above as InGame_Menu.
        GameObject science = partie.InGame_Menu;
        InGameMenuScript menu = science.AddComponent<InGameMenuScript>();
        menu.canvasPageScience = science;
        // Its pearl graph is the science tree; the menu and the graph each point at the other.
        WMG_RandomGraph arbre = Perles(science);
        menu.wmg_random_script = arbre;
        menu.Game_itself = page;
        menu.GameItselfScriptable = partie;
        // The same buy-button prefab is given to the country page below.
        menu.boutonBuyPrefab = BoutonAchat();
        arbre.inGameMenuScript1 = menu;
        Texte(Bouton("boutonRetourScience", science.transform, menu, "disableThat"), out langue.texteBoutonRetourArrierePageScience);
        // The solidarity panel hangs under the game page, not under the science page, and starts
        // hidden.
        menu.panelSolidarite = Objet("panelSolidarite", page.transform, false);
        PrefabPanelSolidarite solidarite = menu.panelSolidarite.AddComponent<PrefabPanelSolidarite>();
        solidarite.mouette = Bouton("mouette", menu.panelSolidarite.transform, solidarite, "mouetteCliqued").GetComponent<Image>();

        // The hidden country page is both canvasCountryPage and countryGestionScreen of
        // gestionPays.
        GameObject pagePays = Page("canvasCountryPage", jeu, false);
        gestionPays.canvasCountryPage = pagePays;
        gestionPays.countryGestionScreen = pagePays;
        canvasCountryScreenScript ecranPays = pagePays.AddComponent<canvasCountryScreenScript>();
        gestionPays.canvasCountryScreenScript1 = ecranPays;
        ecranPays.boutonBuyPrefab = menu.boutonBuyPrefab;
        // Each resource row prefab has a button calling ResourceClicked on its own script, and two
        // hidden children: the new-source panel and the clicked overlay.
        ecranPays.panelUneRessource = Player.Prefab(Objet("panelUneRessource"));
        PageCountry_PanelNewResourceScript ressource = ecranPays.panelUneRessource.AddComponent<PageCountry_PanelNewResourceScript>();
        Bouton("boutonRessource", ecranPays.panelUneRessource.transform, ressource, "ResourceClicked");
        ressource.panneauNewSource = Objet("panneauNewSource", ressource.transform, false);
        ressource.panneauNewSourceRectTransf = (RectTransform)ressource.panneauNewSource.transform;
        ressource.texteNouvelleRessource = Ajoute<Text>("texteNouvelleRessource", ressource.panneauNewSource.transform);
        ressource.imageclickedover = Objet("imageclickedover", ressource.transform, false);
        ressource.imageclickedoverRolled = (RectTransform)ressource.imageclickedover.transform;
        // Each device picto prefab holds a button that calls its own script's explanation method.
        ecranPays.unDevicePrefab = Player.Prefab(Objet("pictoDevice"));
        pictoDeviceEcranCountryScript picto = ecranPays.unDevicePrefab.AddComponent<pictoDeviceEcranCountryScript>();
        Bouton("boutonDevice", ecranPays.unDevicePrefab.transform, picto, "onClickShowMeExplanationsAboutThisDevice");
        langue.BoutonResources = Ajoute<Text>("BoutonResources", pagePays.transform);
        langue.BoutonTexteDevices = Ajoute<Text>("BoutonTexteDevices", pagePays.transform);
        ecranPays.panelDevices = Objet("panelDevices", pagePays.transform, false);
        ecranPays.panelResources = Objet("panelResources", pagePays.transform);
        ecranPays.panelResourcesAvecResources = Objet("panelResourcesAvecResources", ecranPays.panelResources.transform);
        // Texte gives back the panel object for texteAucuneRessource and its Text for
        // texteAucuneRessourceTexte.
        ecranPays.texteAucuneRessource = Texte(Objet("texteAucuneRessource", pagePays.transform, false), out ecranPays.texteAucuneRessourceTexte);
        ecranPays.panelWar = Objet("panelWar", pagePays.transform, false);
        // The toggle button calls showPanelDevices; the devices panel starts hidden and the
        // resources panel starts shown.
        ecranPays.BoutonPourAllerAuxDevicesOuAuxRessources = Texte(Bouton("boutonDevicesOuRessources", pagePays.transform, ecranPays, "showPanelDevices"), out ecranPays.texteDuBoutonPourAllerxDevicesOuAuxRessources);
        Texte(Bouton("boutonRetourPays", pagePays.transform, gestionPays, "boutonGetBackToMapClicked"), out langue.texteBoutonRetourArrierePagePays);

        GameObject graphes = Page("pageGraphs", jeu, false);
        partie.pageGraphs = graphes;
        // The pie-chart page's script knows the game page, and its WMG_X_Tutorial is shared with
        // the painter.
        partie.pageGraphScript = graphes.AddComponent<PageGraphScript>();
        partie.pageGraphScript.Game_itself = page;
        WMG_X_Tutorial camembert = graphes.AddComponent<WMG_X_Tutorial>();
        partie.pageGraphScript.wmg_X_tuto_Script = camembert;
        peintre.WMG_X_TutorialScript = camembert;
        // The empty pie graph prefab gets its WMG_Pie_Graph; canvasNoInfoYet starts shown on the
        // page and holds the no-cities text.
        camembert.emptyGraphPrefab = Player.Prefab(Objet("grapheCamembert"));
        camembert.emptyGraphPrefab.AddComponent<WMG_Pie_Graph>();
        camembert.canvasNoInfoYet = Objet("canvasNoInfoYet", graphes.transform);
        langue.TextCanvasInfoPieNoCities = Ajoute<Text>("TextCanvasInfoPieNoCities", camembert.canvasNoInfoYet.transform);
        Texte(Bouton("boutonRetourGraph", graphes.transform, partie.pageGraphScript, "disableThat"), out langue.texteBoutonRetourArrierePagePie);

        GameObject courbes = Page("pageGraphsResources", jeu);
        partie.pageGraphsResources = courbes;
        partie.pageGraphResourcesScript = courbes.AddComponent<PageGraphResourcesScript>();
        partie.pageGraphResourcesScript.Game_itself = page;
        // One curve component, on a child named courbe, is shared by the page script and
        // WorldClass and is linked to the science menu.
        WMG_CourbeResources courbe = Ajoute<WMG_CourbeResources>("courbe", courbes.transform);
        partie.pageGraphResourcesScript.wmg_X_curb = courbe;
        world.wmg_courbeScript = courbe;
        courbe.inGameMenuScript1 = menu;
        courbe.emptyGraphPrefab = Player.Prefab(Objet("grapheCourbes"));
        courbe.emptyGraphPrefab.AddComponent<WMG_Axis_Graph>();
        Texte(Bouton("boutonRetourCourbes", courbes.transform, partie.pageGraphResourcesScript, "disableThat"), out langue.texteBoutonRetourArrierePageCourbe);

        // The rankings page is hidden; its return button calls the ranking manager, not the page.
        classement.menuRanking = Page("menuRanking", jeu, false);
        classement.menuRanking.AddComponent<menuRankings>();
        Texte(Bouton("boutonRetourRanking", classement.menuRanking.transform, classement, "boutonGetBackToMapClicked"), out langue.texteBoutonRetourArrierePageRanking);

        // The options page has two buttons: one back to the game and one that calls replay.
        partie.canvasOptionsScreen = Page("canvasOptionsScreen", jeu, false);
        canvasOptionsScript options = partie.canvasOptionsScreen.AddComponent<canvasOptionsScript>();
        options.gameitslef = partie;
        Texte(Bouton("boutonRetourJeu", partie.canvasOptionsScreen.transform, options, "returnGameScreen"), out langue.texteBoutonRetourGamePageOption);
        Texte(Bouton("boutonAbandon", partie.canvasOptionsScreen.transform, options, "replay"), out langue.texteBoutonResetGamePageOption);

        partie.banquiseFAQ = Page("banquiseFAQ", jeu, false);
        canvasFASScript faq = partie.banquiseFAQ.AddComponent<canvasFASScript>();
        Bouton("boutonRetourFAQ", partie.banquiseFAQ.transform, faq, "buttoncbackMapClicked");
        // Button i opens info panel 100 + i, whose text gives its title.
        faq.listeTitresAnglais = new[] { "Goal of the game", "Fossil resources", "Green energies", "Wealth ranking", "Pollution", "A small country" };
        // These are in the same order as the English titles, one for each FAQ button.
        faq.listeTitresFrancais = new[] { "But du jeu", "Ressources fossiles", "Énergies vertes", "Classement des richesses", "Pollution", "Un petit pays" };
        faq.Boutons = new GameObject[6];
        faq.texteBoutons = new Text[6];
        for (int i = 0; i < 6; i++)
        {
            // Each FAQ button is an object with its label, then an Image and a Button; no click
            // listener is added here.
            faq.Boutons[i] = Texte(Objet("boutonFAQ" + i, partie.banquiseFAQ.transform), out faq.texteBoutons[i]);
            faq.Boutons[i].AddComponent<Image>();
            faq.Boutons[i].AddComponent<Button>();
        }

        // One hidden end panel is shared by WorldClass and the painter, and both get the same
        // canvasVictoryOrDefeatScreenScript through the chained assignment.
        GameObject fin = Page("panelEndGame", jeu, false);
        world.panelEndGame = fin;
        peintre.panelEndGame = fin;
        world.panelEndGameScript = peintre.panelEndGameScript = fin.AddComponent<canvasVictoryOrDefeatScreenScript>();
        Texte(Bouton("boutonNext", fin.transform, world.panelEndGameScript, "loadUnlockScreen"), out langue.TextBoutonNextVictoryScreen);
        // The next button's label goes both to the language manager and to the end screen script.
        world.panelEndGameScript.TextBoutonNextVictoryScreen = langue.TextBoutonNextVictoryScreen;
        // The high-score button starts hidden; the null fills the argument slot only so that the
        // active flag can be given.
        world.panelEndGameScript.boutonGameObjectHighScore = Texte(Bouton("boutonGameObjectHighScore", fin.transform, world.panelEndGameScript, "showLeaderboard", null, false), out world.panelEndGameScript.boutonHighScoreText);
    }

    /// <summary>The label of a button, or the text of a panel: a child named after it.</summary>
    static GameObject Texte(GameObject bouton, out Text texte)
    {
        // The label is named after the button plus Texte, so boutonGraph gets boutonGraphTexte.
        texte = Ajoute<Text>(bouton.name + "Texte", bouton.transform);
        return bouton;
    }

    /// <summary>A screen-space canvas page: centred on the screen and as large as it.</summary>
    static GameObject Page(string nom, Transform parent, bool actif = true)
    {
        GameObject page = Objet(nom, parent, actif);
        page.transform.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        ((RectTransform)page.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        return page;
    }

    /// <summary>The info panel prefab, with its OK and retry buttons.</summary>
    static GameObject PanneauInfos()
    {
        // The panel is a prefab: its OK button closes it, the retry button starts hidden, and
        // boutonSHowHighScore is a hidden object with a label but no Button.
        GameObject panneau = Player.Prefab(Objet("panelInfos"));
        panelInfosItselfScript script = panneau.AddComponent<panelInfosItselfScript>();
        script.boutonGameObj = Bouton("boutonOK", panneau.transform, script, "closePanel").GetComponent<Button>();
        script.boutonOKTexte = Ajoute<Text>("boutonOKTexte", script.boutonGameObj.transform);
        script.boutonRetry = Bouton("boutonRetry", panneau.transform, script, "boutonRetryClicked", null, false);
        script.boutonRetryTexte = Ajoute<Text>("boutonRetryTexte", script.boutonRetry.transform);
        script.boutonSHowHighScore = Texte(Objet("boutonSHowHighScore", panneau.transform, false), out script.boutonSHowHighScoreTexte);
        script.imagecourbeGameobject = Objet("imagecourbeGameobject", panneau.transform);
        script.imagecourbe = Ajoute<Image>("imagecourbe", script.imagecourbeGameobject.transform);
        return panneau;
    }

    /// <summary>The buy button prefab of the science tree and the country page.</summary>
    static GameObject BoutonAchat()
    {
        GameObject bouton = Player.Prefab(Objet("boutonBuy"));
        // Bouton needs its target before the button exists, but here the target is a script on the
        // button itself. So the button is built by hand: the script first, then the Image, then
        // the Button with its listener.
        boutonBuyScript script = bouton.AddComponent<boutonBuyScript>();
        bouton.AddComponent<Image>();
        bouton.AddComponent<Button>().onClick.AddPersistentListener(script, "clickedbutton");
        script.nomBouton = Ajoute<Text>("nomBouton", bouton.transform);
        // The Image added above is handed to the script as imageBoutonForColor.
        script.imageBoutonForColor = bouton.GetComponent<Image>();
        return bouton;
    }
}
