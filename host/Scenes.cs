// The four scenes, built in code in place of Unity's scene files: each screen's scripts, their
// prefabs and the scene values the game needs. Fields left empty here are filled by the Player the
// way a scene would (a script already in the scene, else a child object named after the field).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Registers each scene's builder under its index: 0 is the welcome screen, 1 the mission
    /// choice, 2 the game and 3 the unlocks. Hote.Demarre calls this before it loads scene 0.
    /// </summary>
    public static void Enregistre()
    {
        Player.EnregistreScene(0, Accueil);
        Player.EnregistreScene(1, ChoixMission);
        Player.EnregistreScene(2, Jeu);
        Player.EnregistreScene(3, Deblocages);
    }

    /// <summary>
    /// Without a parent, the object is a root of the scene. SetParent with false keeps the local
    /// position, so a child stays at its parent's position. A child of an inactive object stays
    /// hidden even when its own flag is true.
    /// </summary>
    internal static GameObject Objet(string nom, Transform parent = null, bool actif = true)
    {
        var go = new GameObject(nom);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(actif);
        return go;
    }

    /// <summary>
    /// Creates a new child object carrying one component and returns the component, not the object;
    /// callers reach the object through its gameObject or transform.
    /// </summary>
    internal static T Ajoute<T>(string nom, Transform parent, bool actif = true) where T : Component
    {
        return Objet(nom, parent, actif).AddComponent<T>();
    }

    /// <summary>A button calling the method of the target, as wired in Unity's inspector.</summary>
    internal static GameObject Bouton(string nom, Transform parent, UnityEngine.Object cible, string methode, object argument = null, bool actif = true)
    {
        // The method is named as a string, as in the inspector, and the argument, when given, goes
        // with it, as it does for Jeu's speed buttons.
        GameObject go = Objet(nom, parent, actif);
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.AddPersistentListener(cible, methode, argument);
        return go;
    }

    /// <summary>The pearl graph (science tree or stars) with its Graph Maker prefab and its bubble prefab.</summary>
    internal static WMG_RandomGraph Perles(GameObject go)
    {
        // The graph goes on the page object itself; it serves as the science tree in scene 2 and
        // as the stars in scene 1.
        WMG_RandomGraph perles = go.AddComponent<WMG_RandomGraph>();
        perles.panel = Objet("panelPerles", go.transform);
        perles.emptyGraphPrefab = Player.Prefab(Objet("graphe"));
        perles.emptyGraphPrefab.AddComponent<WMG_Random_Graph>();
        // The bubble prefab has three child groups, each with one Image: the resource picto, the
        // big white circle and the price circle.
        perles.empytBulleChiffre = Player.Prefab(Objet("bulle"));
        emptyBulleChiffre bulle = perles.empytBulleChiffre.AddComponent<emptyBulleChiffre>();
        bulle.ressourcePicto = Objet("ressourcePicto", bulle.transform);
        bulle.ressource = Ajoute<Image>("ressource", bulle.ressourcePicto.transform);
        bulle.grosrongblancgameobj = Objet("grosrongblancgameobj", bulle.transform);
        bulle.GrosRondBlanc = Ajoute<Image>("GrosRondBlanc", bulle.grosrongblancgameobj.transform);
        bulle.rondAvecPrix = Objet("rondAvecPrix", bulle.transform);
        bulle.rondAvecPrixImage = Ajoute<Image>("rondAvecPrixImage", bulle.rondAvecPrix.transform);
        return perles;
    }

    /// <summary>
    /// Scenes 0 and 1 each get their own intro prefab; its transform is returned for their
    /// tutoprefab fields.
    /// </summary>
    static Transform Intro()
    {
        GameObject intro = Player.Prefab(Objet("intro"));
        tutoScript tuto = intro.AddComponent<tutoScript>();
        tuto.ImagesGameobj = Objet("ImagesGameobj", intro.transform);
        tuto.Images = Ajoute<Image>("Images", tuto.ImagesGameobj.transform);
        tuto.boutonNextSlide = Bouton("boutonNextGameObj", intro.transform, tuto, "boutonNextSlideOushed").GetComponent<Button>();
        tuto.boutonNextGameObj = tuto.boutonNextSlide.gameObject;
        tuto.texteboutonSuite = Ajoute<Text>("texteboutonSuite", tuto.boutonNextGameObj.transform);
        tuto.texteboutonSuite.text = "Next";
        // The return and skip buttons both end the tour through endParcoursReached, and both start
        // hidden.
        tuto.boutonRetourGameObj = Bouton("boutonRetourGameObj", intro.transform, tuto, "endParcoursReached", null, false);
        tuto.skipIntro = Bouton("skipIntro", intro.transform, tuto, "endParcoursReached", null, false);
        tuto.skipIntroTexte = Ajoute<Text>("skipIntroTexte", tuto.skipIntro.transform);
        return intro.transform;
    }

    static void Accueil()
    {
        // The welcome screen is a Canvas root with its script and buttons; the tutorial button,
        // the free-mode notice and the beta panel start hidden.
        GameObject canvas = Objet("Canvas");
        WelcomeScreenScript accueil = canvas.AddComponent<WelcomeScreenScript>();
        GameObject jouer = Bouton("boutonPlay", canvas.transform, accueil, "loadDifficultyScreen");
        accueil.texteboutonPlay = Ajoute<Text>("texteboutonPlay", jouer.transform);
        accueil.boutonFreeMode = Bouton("boutonFreeMode", canvas.transform, accueil, "buttonfreemodeclicked");
        accueil.texteBoutonFreeMode = Ajoute<Text>("texteBoutonFreeMode", accueil.boutonFreeMode.transform);
        accueil.boutonTuto = Bouton("boutonTuto", canvas.transform, accueil, "placetutoIci", null, false);
        accueil.texteBoutonTuto = Ajoute<Text>("texteBoutonTuto", accueil.boutonTuto.transform);
        // The notice is itself a button, so pressing the notice closes it.
        accueil.panelNoticeFreemodeThirdLevelTuto = Bouton("panelNoticeFreemodeThirdLevelTuto", canvas.transform, accueil, "closepanelNoticeFreeModeThirdLevel", null, false);
        accueil.textePanelNoticeFreeModeThirdLevel = Ajoute<Text>("textePanelNoticeFreeModeThirdLevel", accueil.panelNoticeFreemodeThirdLevelTuto.transform);
        accueil.panelBeta = Objet("panelBeta", canvas.transform, false);
        // The play, free-mode and tutorial buttons are the objects listed to disappear.
        accueil.gameobjectADisparaitre = new[] { jouer, accueil.boutonFreeMode, accueil.boutonTuto };
        accueil.tutoprefab = Intro();
    }

    static void ChoixMission()
    {
        GameObject canvas = Objet("Canvas");
        difficultyScreenScript ecran = canvas.AddComponent<difficultyScreenScript>();
        WMG_RandomGraph etoiles = Perles(canvas);
        ecran.wmg_random_script = etoiles;
        ecran.loadingScreen = Objet("loadingScreen", canvas.transform, false);
        ecran.txteloading = Ajoute<Text>("txteloading", ecran.loadingScreen.transform);
        // The go button also serves as the script's buy button, and its Image becomes fondBouton.
        ecran.buybuttongameobj = Bouton("boutonGo", canvas.transform, ecran, "clickedBoutonGo", null, false);
        ecran.texteBouton = Ajoute<Text>("texteBouton", ecran.buybuttongameobj.transform);
        ecran.fondBouton = ecran.buybuttongameobj.GetComponent<Image>();
        ecran.boutonHighScore = Bouton("boutonHighScore", canvas.transform, ecran, "showHighScore", null, false);
        ecran.boutonHighScoreTexte = Ajoute<Text>("boutonHighScoreTexte", ecran.boutonHighScore.transform);
        ecran.boutonGameobjGooglePlay = Bouton("boutonGooglePlay", canvas.transform, ecran, "showHighScoreNow", null, false);
        ecran.boutonTextGooglePlay = Ajoute<Text>("boutonTextGooglePlay", ecran.boutonGameobjGooglePlay.transform);
        // The return button calls resetLevel and starts shown.
        Bouton("boutonRetour", canvas.transform, ecran, "resetLevel");
        // The stars panel and the go button are the objects listed to disappear.
        ecran.gameobjectADisparaitre = new[] { etoiles.panel, ecran.buybuttongameobj };
        ecran.tutoprefab = Intro();
    }

    static void Deblocages()
    {
        // The unlocks screen has two buttons: boutonSuite, whose label goes to the script, calls
        // loadModesSelectionScreen, and boutonTitre calls loadtitleScreen.
        GameObject canvas = Objet("Canvas");
        Page_Unlocks_Script page = canvas.AddComponent<Page_Unlocks_Script>();
        page.SceneEndUnlocksBoutonRetourQuestPageText = Ajoute<Text>("SceneEndUnlocksBoutonRetourQuestPageText", Bouton("boutonSuite", canvas.transform, page, "loadModesSelectionScreen").transform);
        Bouton("boutonTitre", canvas.transform, page, "loadtitleScreen");
    }
}
