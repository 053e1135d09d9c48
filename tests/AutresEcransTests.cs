// One test a job of the game's other screens (wars, solidarity, hurricanes, rankings, graphs,
// options, FAQ, map), played through the built host with seed 1; then the rules under them, run
// in this process with the engine stand-in (no frames of a scene: the few objects they need).
using System;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Partie;

[Collection("jeu")]
public class AutresEcransTests
{
    static readonly string[] Mission3 = { "call WelcomeScreenScript.loadDifficultyScreen", "press WMG_Node_3", "call difficultyScreenScript.clickedBoutonGo", "press boutonOK", "wait 1.5" };
    // The first coal mines of the USA, China and India, then of Russia, Germany and Australia.
    static readonly string[] TroisMines = new[] { "USA", "China", "India" }.SelectMany(Active).ToArray();
    static readonly string[] SixMines = TroisMines.Concat(new[] { "Russia", "Germany", "Australia" }.SelectMany(Active)).ToArray();
    // On mission 3 (seed 1) the solidarity plan is pearl 6, reached through hydro (pearl 3); both cost
    // 10, which the player has after 75 s.
    static readonly string[] Solidarite = Tours(15).Concat(new[] { "call GameItselfScript.disableThat", "press WMG_Node_3", "press boutonBuy(Clone)", "press boutonOK",
        "press WMG_Node_6", "press boutonBuy(Clone)", "press boutonOK", "press boutonRetourScience" }).ToArray();
    const string Classement = "call rankingGestionScript.boutonRankingClicked";

    /// <summary>So many rounds of 5 s of play, each closing any info panel.</summary>
    static string[] Tours(int n) { return Enumerable.Repeat(new[] { "wait 5", "press boutonOK" }, n).SelectMany(c => c).ToArray(); }

    /// <summary>What each "show" printed, in order.</summary>
    static string[] Ecrans(string prefs, string langue, params IEnumerable<string>[] commandes)
    {
        return Partie.Ecrans(Partie.Joue(commandes.SelectMany(c => c).ToArray(), Partie.Prefs(prefs), langue));
    }

    static string[] Colonne(string ecran, string nom) { return Regex.Match(ecran, nom + @": ([^:]*)\n\w+:").Groups[1].Value.TrimEnd('\n').Split('\n'); }

    [Fact]
    public void J14_UnPaysEnCriseEntreEnGuerrePuisEnSortEnPayantOuSeul()
    {
        // The six mines peak, then their decline puts countries in crisis; the USA goes to war.
        string[] guerre = Mission1.Concat(Charbon).Append("wait 1").Concat(SixMines).Concat(Tours(18)).ToArray();
        string[] e = Ecrans("l=1", "English", guerre, new[] { "show", Classement, "show", "press boutonRetourRanking", Tape("USA"), "show", "press boutonBuy(Clone)", "show", "press boutonRetourPays", "show" });
        Assert.Equal("<color=#FF0000FF>USA</color>", Colonne(e[1], "colonneDesNomsDePays")[0]);
        Assert.Equal("●<color=#FF0000FF>1</color>", Colonne(e[1], "colonneDesRanks")[0]);
        Assert.Equal("War in USA", Valeur(e[2], "titreResource"));
        Assert.Equal("End war", Valeur(e[2], "nomBouton"));
        Assert.Equal("-10", Valeur(e[2], "texteinfo"));
        Assert.StartsWith("<color=#FF0000FF>USA</color>", Valeur(e[2], "infosNomPaysTexte"));
        Assert.DoesNotContain("War in", e[3]);
        Assert.StartsWith("USA <size", Valeur(e[3], "infosNomPaysTexte"));
        Assert.Equal(int.Parse(Valeur(e[0], "pointsPlayerGameobj")) - 10, int.Parse(Valeur(e[4], "pointsPlayerGameobj")));

        // Unpaid, the war runs out after its 10 s and leaves its penalty.
        string fin = Ecrans("l=1", "English", guerre, new[] { "wait 10", "show" })[0];
        Assert.StartsWith("A country just suffered a war and its consequences", Valeur(fin, "leTexte"));
    }

    [Fact]
    public void J15_LaMouetteChargeeFinitToutesLesGuerresPasAvant()
    {
        // Learnt at 75 s, the plan is charged at once; the USA goes to war 30 s later.
        string[] e = Ecrans("l=3", "English", Mission3, Charbon, TroisMines, Solidarite, Tours(6), new[] { Classement, "show", "press boutonRetourRanking", "press mouette", Classement, "show" });
        Assert.Equal("<color=#FF0000FF>USA</color>", Colonne(e[0], "colonneDesNomsDePays")[0]);
        Assert.DoesNotContain("#FF0000", e[1]);

        // Spent at once on no war, it has not charged again when that war comes: nothing happens.
        string vide = Ecrans("l=3", "English", Mission3, Charbon, TroisMines, Solidarite, new[] { "press mouette" }, Tours(10), new[] { "press mouette", Classement, "show" })[0];
        Assert.Equal("<color=#FF0000FF>USA</color>", Colonne(vide, "colonneDesNomsDePays")[0]);
    }

    [Fact]
    public void J16_UnOuraganEteintUneAUneLesVillesQuIlTraverse()
    {
        // Brazil's cities hold steady around 55 s, but it loses one to the hurricane passing over it.
        string[] e = Ecrans("l=1", "English", Mission1, Charbon, SixMines, Tours(10), new[] { "wait 0.75", Tape("Brasil"), "show", "press boutonRetourPays", "wait 3", Tape("Brasil"), "show" });
        Assert.Equal("•4", Valeur(e[0], "infosVillesTexte"));      // white cities of Brazil
        Assert.Equal("•3", Valeur(e[1], "infosVillesTexte"));
    }

    [Fact]
    public void J17_LeClassementMetEnPauseEtListeLesPaysParRang()
    {
        string[] e = Ecrans("l=1", "French", Mission1, Charbon, Active("USA"), new[] { "wait 30", "show", Classement, "show", "wait 3", "press boutonRetourRanking", "show", "wait 2", "show" });
        string[] rangs = Colonne(e[1], "colonneDesRanks"), noms = Colonne(e[1], "colonneDesNomsDePays");
        Assert.Equal(70, rangs.Length);
        Assert.Equal(new[] { "●1", "2", "3" }, rangs.Take(3));
        Assert.Equal(new[] { "États Unis d'Am...", "Chine", "Japon" }, noms.Take(3));
        float[] richesses = Colonne(e[1], "colonneDesWealth").Select(w => w == "" ? 0f : float.Parse(w)).ToArray();
        Assert.Equal(richesses.OrderByDescending(w => w), richesses);
        Assert.Equal("▲1", Colonne(e[1], "colonneDesVentes")[0]);
        Assert.Equal(new[] { "204", "396" }, Colonne(e[1], "colonneDesVillesMax").Take(2));
        // Paused while open, the game goes on once back.
        Assert.Equal(Valeur(e[0], "texteDateGameObjectMois"), Valeur(e[2], "texteDateGameObjectMois"));
        Assert.NotEqual(Valeur(e[2], "texteDateGameObjectMois"), Valeur(e[3], "texteDateGameObjectMois"));
    }

    [Fact]
    public void J18_LesGraphesMontrentLesVillesEtLaProduction()
    {
        string[] e = Ecrans("l=1", "English", Mission1, new[] { "call GameItselfScript.clickGRAPH", "show", "press boutonRetourGraph" }, Charbon,
            Active("USA"), new[] { "wait 30", "call GameItselfScript.clickGRAPH", "show", "press boutonRetourGraph",
                "call GameItselfScript.clickGRAPHResources", "show", "press boutonOK", "press boutonRetourCourbes", "show", "call GameItselfScript.clickGRAPHResources", "show", "press boutonRetourCourbes", "wait 2", "show" });
        Assert.Equal("Not lit city yet", Valeur(e[0], "TextCanvasInfoPieNoCities"));
        Assert.DoesNotContain("TextCanvasInfoPieNoCities", e[1]);
        Assert.StartsWith("Here's the place to follow the fossile production growth curve.", Valeur(e[2], "leTexte"));
        Assert.DoesNotContain("leTexte", e[4]);
        Assert.NotEqual(Valeur(e[3], "texteDateGameObjectMois"), Valeur(e[5], "texteDateGameObjectMois"));
    }

    [Fact]
    public void J21_LesOptionsDonnentLesConditionsEtPermettentDAbandonner()
    {
        string[] e = Ecrans("l=1", "English", Mission1, new[] { "call GameItselfScript.optionButtonClicked", "show", "press boutonRetourJeu", "show", "call GameItselfScript.optionButtonClicked", "press boutonAbandon", "show" });
        Assert.Contains("victoryCondition: Victory conditions :\nReach 75 green cities\nAnd USA First world power\n", e[0]);
        Assert.Contains("boutonRankingTexte: Ranking", e[1]);
        Assert.StartsWith("scene 0", e[2]);
    }

    [Fact]
    public void J22_LeGroenlandOuvreLaFaqEtSesExplications()
    {
        string[] e = Ecrans("l=1", "French", Mission1, new[] { "show", "tap 678 984", "wait 2", "show", "press boutonFAQ4", "show" },
            Enumerable.Repeat(new[] { "press boutonOK", "wait 2" }, 4).SelectMany(c => c), new[] { "show", "press boutonRetourFAQ", "show", "wait 2", "show" });
        Assert.Equal(new[] { "But du jeu", "Ressources fossiles", "Énergies vertes", "Classement des richesses", "Pollution", "Un petit pays" },
            Enumerable.Range(0, 6).Select(i => Valeur(e[1], "boutonFAQ" + i + "Texte")));
        Assert.StartsWith("C'est simple : plus vous utilisez des ressources fossiles", Valeur(e[2], "leTexte"));
        Assert.DoesNotContain("leTexte", e[3]);           // its three follow-ups read, the panel is gone
        // Paused while open (same month back on the map), the game goes on once back.
        Assert.Equal(Valeur(e[0], "texteDateGameObjectMois"), Valeur(e[4], "texteDateGameObjectMois"));
        Assert.NotEqual(Valeur(e[4], "texteDateGameObjectMois"), Valeur(e[5], "texteDateGameObjectMois"));
    }

    [Fact]
    public void J24_LaCarteSePinceEtSeGlisseSansSortirDeSesBords()
    {
        // The host plays in this process, so that the map's layers can be looked at.
        PlayerPrefs.Fichier(Partie.Prefs("l=1"));
        UnityEngine.Random.InitState(1);
        var hote = new Hote();
        hote.Demarre();
        try
        {
            foreach (string c in Mission1) hote.Execute(c);
            PinchZoom2 zoom = Object.FindObjectOfType<PinchZoom2>();
            var cameras = new List<string>();
            var calques = new List<string>();
            foreach (string c in new[] { "drag 960 540 100 540", "pinch 1400 700 2", "pinch 1400 700 2", "pinch 1400 700 2",
                "drag 1900 100 100 1000", "drag 1900 100 100 1000", "drag 1900 100 100 1000", "pinch 960 540 0.5", "pinch 960 540 0.5", "pinch 960 540 0.5" })
            {
                cameras.Add(Regex.Match(hote.Execute(c), "camera: (.*)").Groups[1].Value);
                bool details = new[] { zoom.ZoomA, zoom.ZoomB, zoom.ZoomC, zoom.ZoomD }.All(d => d.activeSelf);
                calques.Add(zoom.Zoom1.activeSelf == details ? "?" : details ? "details" : "overview");
            }
            Assert.Equal(new[]
            {
                "size 5.74 at (0.00, 0.00)",     // the whole map: nothing to pan
                "size 3.24 at (2.16, 0.78)",     // 0.25 a frame, toward the fingers
                "size 0.74 at (4.52, 1.65)",
                "size 0.50 at (4.83, 1.76)",     // closest
                "size 0.50 at (9.31, -1.38)",    // the map follows the finger
                "size 0.50 at (9.31, -4.52)",    // right edge of the map: 10.20 - 0.89
                "size 0.50 at (9.31, -5.24)",    // and its bottom: -5.74 + 0.50
                "size 3.00 at (4.87, -2.74)",
                "size 5.50 at (0.42, -0.24)",
                "size 5.74 at (0.00, 0.00)",     // farthest, back inside the bounds
            }, cameras);
            // Below size 1.75 the detailed layers replace the overview.
            Assert.Equal(new[] { "overview", "overview", "details", "details", "details", "details", "details", "overview", "overview", "overview" }, calques);
            hote.Execute(Tape("USA"));
            Assert.Contains("infosNomPaysTexte: USA", hote.Execute("show"));
        }
        finally
        {
            foreach (GameObject racine in Player.Racines()) Object.Destroy(racine);
            Player.Frame();
        }
    }
}

/// <summary>The rules under those jobs, run in this process: each test builds the few objects it
/// needs (the map screen the rules call back through GameItselfScript.instance, its camera, canvas
/// and penalty marker prefab) and destroys them after, so the singletons are free again.</summary>
[Collection("jeu")]
public class AutresReglesTests : IDisposable
{
    readonly GameObject[] avant = Player.Racines();
    readonly GameItselfScript partie;

    public AutresReglesTests()
    {
        difficultyScreenScript.levelChoisi = 5;          // no intro panel nor level-1 notice
        if (Object.FindObjectOfType<PauseGameGestion>() == null) new GameObject("pauseRegles").AddComponent<PauseGameGestion>();
        if (Object.FindObjectOfType<PanelInfosScript>() == null) new GameObject("infosRegles").AddComponent<PanelInfosScript>();
        GameObject camera = new GameObject("cameraRegles");
        camera.transform.position = new Vector3(0, 0, -10);
        partie = new GameObject("partieRegles").AddComponent<GameItselfScript>();
        partie.enabled = false;                          // no turn runs
        partie.cam = camera.AddComponent<Camera>();
        partie.cam.orthographicSize = 5.74f;
        partie.leMondeWhereToInstantiateTrans = new GameObject("mondeRegles").transform;
        partie.leMondeWhereToInstantiateTrans.position = new Vector3(-10.2f, -5.5f, 0);
        partie.canvasOfMine = (RectTransform)new GameObject("canvasRegles").transform;
        partie.canvasOfMine.sizeDelta = new Vector2(1920, 1080);
        partie.panel_Above_World = new GameObject("dessusRegles");
        partie.PinchToZoomGameObject = new GameObject("pinceRegles");
        GameObject picto = Player.Prefab(new GameObject("pictoPenalite"));
        prefabPenaliteScript marque = picto.AddComponent<prefabPenaliteScript>();
        marque.rectTransformTailleImage = (RectTransform)picto.transform;
        marque.imagederriere = picto.AddComponent<Image>();
        partie.pictoPenalite = picto.transform;
    }

    public void Dispose()
    {
        PrefabPanelSolidarite.paixEnclenched = false;
        AgenceNotationScript.paysATraquer = "rien";
        foreach (GameObject racine in Player.Racines().Except(avant)) Object.Destroy(racine);
        Object.Destroy(partie.pictoPenalite.gameObject);
        Player.Frame();
    }

    /// <summary>A country with its war overlay, wind and hydro devices (8 each), and cities
    /// already falling last turn (the crisis updateWealthCountry would have noted).</summary>
    static countryClass Pays(string nom, int villes)
    {
        var p = new countryClass { Name = nom, nbDeVillesEclaireesEnTout = villes, nbVillesParCouleurs = new int[3],
            DicoDesDevicesPossiblesOfThisCountry = new Dictionary<string, DeviceOfCountryScript>(),
            dicoCountryFleaux = new Dictionary<string, int> { { FleauxCountryStaticStrings.nbFleuves, 2 }, { FleauxCountryStaticStrings.puissanceduvent, 2 } } };
        p.gestionEclairageVillesDuPays = new GestionEclairageVillesDuPaysClasse(p);
        foreach (string techno in new[] { "windEnergy", "hydroEnergy" })
        {
            p.addDeviceBecauseNewTechnoGreenHasBeenUnlocked(new TypeGreenScript(techno, 0));
            p.DicoDesDevicesPossiblesOfThisCountry[techno].nbDeCeDeviceBuilt = 8;
        }
        GameObject survol = new GameObject(nom);
        survol.AddComponent<SpriteRenderer>();
        survol.AddComponent<rollOverCountry>();
        p.initialisePaysRolledObject(survol);
        typeof(countryClass).GetField("encrise", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, true);
        return p;
    }

    static int[] Appareils(countryClass p) { return p.DicoDesDevicesPossiblesOfThisCountry.Values.Select(d => d.nbDeCeDeviceBuilt).ToArray(); }

    /// <summary>Wars started in so many months of losing one more city (each ended at once).</summary>
    static int Guerres(countryClass p, int mois, bool ouragan = false)
    {
        int guerres = 0;
        for (int i = 0; i < mois; i++)
        {
            p.updatewealth(ouragan, 1, 0, 0);
            if (p.EnGuerre) { guerres++; p.finGuerre(); }
        }
        return guerres;
    }

    [Fact]
    public void UnPaysEnCriseEntreEnGuerreAuHasardHorsOuraganEtPlanDeSolidarite()
    {
        UnityEngine.Random.InitState(3);
        PrefabPanelSolidarite.paixEnclenched = false;
        AgenceNotationScript.paysATraquer = string.Empty;
        countryClass pays = Pays("Testland", 10000);
        Assert.InRange(Guerres(pays, 2000), 40, 80);                 // above 0.97: 3 %, 60 expected
        pays.updateWealthFromResourceSales(50);
        Assert.InRange(Guerres(pays, 2000), 15, 45);                 // with sales, 1.5 %
        // Lighting more cities than the tracked country, with no sales: 0.1 more, 13 %.
        AgenceNotationScript.forceChangePaysATraquer(Pays("Suivi", 0));
        pays.updateWealthFromResourceSales(0);
        Assert.InRange(Guerres(pays, 2000), 200, 320);
        // No war from a hurricane's losses, nor under the solidarity plan.
        Assert.Equal(0, Guerres(pays, 500, true));
        PrefabPanelSolidarite.paixEnclenched = true;
        Assert.Equal(0, Guerres(pays, 500));
    }

    [Fact]
    public void UnOuraganQuiEteintUneVilleVerteDetruitUnAppareilDeChaqueSorte()
    {
        countryClass pays = Pays("Stormland", 3);
        PeindreSurMAP_Script peintre = new GameObject("peintreRegles").AddComponent<PeindreSurMAP_Script>();
        peintre.setupPeindreSurMap(new[] { pays }, new Texture2D(2040, 1100));
        VillesDeCouleurs[] villes = pays.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur;
        pays.gestionEclairageVillesDuPays.updateVillesEffectivementPeintesPourCeTypeDeCouleur(1, new List<Vector2> { new Vector2(520, 500) });

        peintre.disparitionViaOuragan(villes[1].listeDesPoints[0], pays, 1, 0);
        Assert.Empty(villes[1].listeDesPoints);
        Assert.Equal(new[] { 7, 7 }, Appareils(pays));              // one of each kind
        Assert.Equal(2, pays.nbDeVillesEclaireesEnTout);
        Assert.Equal(1, pays.gestionEclairageVillesDuPays.destructionsParOuragan);
        Assert.Equal(1, pays.countriesDestroyedByHurricaneThisTurn);
        Assert.False(pays.EnGuerre);
        // A penalty marker in the green cities' colour.
        prefabPenaliteScript marque = Assert.Single(partie.panel_Above_World.GetComponentsInChildren<prefabPenaliteScript>());
        Assert.Equal((Color)new Color32(0, 150, 0, 255), marque.GetComponent<Image>().color);

        // A storm lasts its 3000 s of game time: a minute on, it is still there.
        if (Object.FindObjectOfType<WorldClass>() == null) new GameObject("mondeOuragan").AddComponent<WorldClass>();
        GameObject ouragan = new GameObject("ouraganRegles");
        ouragan.AddComponent<SpriteRenderer>();
        ouragan.AddComponent<ouraganScript>().setupOuragan();
        PrefabPanelSolidarite.paixEnclenched = true;                 // it strikes no country meanwhile
        Time.timeScale = 1;
        for (int i = 0; i < 60 * 30; i++) Player.Frame();
        Assert.True(ouragan != null);
    }

    [Fact]
    public void LaJaugeDeSolidariteSeVideEnVingtCinqToursPuisSeRechargeTourATour()
    {
        PrefabPanelSolidarite.speedOfCharge = 0;
        PrefabPanelSolidarite.updatespeedofcharge();                 // learnt once: 1 a turn
        GameObject panneau = new GameObject("solidariteRegles");
        PrefabPanelSolidarite jauge = panneau.AddComponent<PrefabPanelSolidarite>();
        jauge.mouette = new GameObject("mouette").AddComponent<Image>();
        Button mouette = jauge.mouette.gameObject.AddComponent<Button>();
        mouette.onClick.AddPersistentListener(jauge, "mouetteCliqued");
        jauge.maskedBlack = (RectTransform)new GameObject("masque").transform;
        void Tours(int n) { for (int i = 0; i < n; i++) { PrefabPanelSolidarite.UpdateLeTempsMouette(); Player.Frame(); } }
        Color gris = new Color32(150, 150, 150, 255), blanc = Color.white, or = new Color32(255, 205, 0, 255);

        Tours(1);
        Assert.Equal(blanc, jauge.mouette.color);                     // full from the start
        mouette.onClick.Invoke();
        Assert.True(PrefabPanelSolidarite.paixEnclenched);
        Assert.Equal(or, jauge.mouette.color);
        Tours(24);
        Assert.True(PrefabPanelSolidarite.paixEnclenched);
        Tours(1);                                                     // 4 a turn: empty after 25
        Assert.False(PrefabPanelSolidarite.paixEnclenched);
        Assert.Equal(gris, jauge.mouette.color);
        Tours(100);
        Assert.Equal(gris, jauge.mouette.color);
        Tours(1);                                                     // 100 reached, usable again
        Assert.Equal(blanc, jauge.mouette.color);
    }
}
