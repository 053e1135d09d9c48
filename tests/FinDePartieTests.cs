// The end of a game (J23) and the world's best scores (J8): whole games played through the built
// host, then the end screen's rules and the leaderboards in this process.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Partie;

/// <summary>
/// Each test either plays whole games in a separate host process through Partie.Joue or drives
/// PlayerPrefs and static game state directly in this process; the "jeu" collection keeps it from
/// running in parallel with the other classes that share those statics.
/// </summary>
[Collection("jeu")]
public class FinDePartieTests
{
    /// <summary>
    /// Learns the science-tree node numbered perle: open the tree, pick the node, buy, close the
    /// confirmation, wait a second and go back to the map, much as Partie.Charbon does for node 0.
    /// </summary>
    static string[] Apprend(int perle)
    {
        return new[] { "call GameItselfScript.disableThat", "press WMG_Node_" + perle, "press boutonBuy(Clone)", "press boutonOK", "wait 1", "press boutonRetourScience" };
    }

    /// <summary>At top speed, rounds of two seconds until the last: close any info panel, make that
    /// round's purchases, and from round 10 end any war in the three green countries (at war their page
    /// offers only "End war").</summary>
    static IEnumerable<string> Joue(int dernier, Dictionary<int, string[][]> achats)
    {
        // Between the two calls the date is hidden (J11 shows this), so the speed control is
        // opened, top speed pressed, and the same call closes it.
        var tout = new List<string> { "call DateJeuScript.showacceleromettre", "press vitesse2", "call DateJeuScript.showacceleromettre" };
        // The bound is inclusive, so Joue(50, ...) gives 51 rounds of two waited seconds but only
        // 50 rounds of purchases, since the last round breaks after its OK.
        for (int tour = 0; tour <= dernier; tour++)
        {
            tout.AddRange(new[] { "wait 1", "press boutonOK", "wait 1" });
            if (tour == dernier) break;
            // Rounds with no key buy nothing; a round's command sequences are flattened and played
            // in the order they are listed.
            if (achats.TryGetValue(tour, out string[][] a)) tout.AddRange(a.SelectMany(c => c));
            // From round 10, every round taps each of the three countries and presses the page's
            // buy button, then returns to the map.
            if (tour >= 10)
                foreach (string pays in new[] { "USA", "China", "India" })
                    tout.AddRange(new[] { Tape(pays), "press boutonBuy(Clone)", "press boutonRetourPays" });
        }
        return tout;
    }

    /// <summary>Mission 0 won (25 green cities): the intro, coal in the big countries, dams, deeper coal; about 285 turns.</summary>
    static IEnumerable<string> VictoireMission0()
    {
        // Welcome screen to the difficulty screen, mission 0's node, then Go.
        var intro = new List<string> { "call WelcomeScreenScript.loadDifficultyScreen", "press WMG_Node_0", "call difficultyScreenScript.clickedBoutonGo" };
        // Ten intro pages, three seconds each, each left with Next.
        for (int i = 0; i < 10; i++) intro.AddRange(new[] { "wait 3", "press boutonNextGameObj" });
        // Closes the last panel, learns node 0 (coal) with 1.5-second waits, and returns to the
        // map.
        intro.AddRange(new[] { "wait 3", "press boutonOK", "wait 1.5", "call GameItselfScript.disableThat", "press boutonOK", "wait 1.5",
            "press WMG_Node_0", "press boutonBuy(Clone)", "press boutonOK", "wait 1.5", "press boutonRetourScience", "wait 1.5", "press boutonOK", "wait 1.5" });
        // Keys are round numbers in Joue: node 2 at round 8, node 1 at 20 and node 3 at 29, with
        // several countries activated a second time later on.
        var achats = new Dictionary<int, string[][]>
        {
            [0] = new[] { Active("USA"), Active("China"), Active("India") }, [5] = new[] { Active("Russia") }, [8] = new[] { Apprend(2) },
            [11] = new[] { Active("Australia") }, [20] = new[] { Apprend(1) }, [22] = new[] { Active("USA"), Active("China") }, [23] = new[] { Active("India") },
            [27] = new[] { Active("Russia") }, [28] = new[] { Active("Australia") }, [29] = new[] { Apprend(3) }, [31] = new[] { Active("Germany") },
        };
        // The intro is played once, then 51 rounds at top speed.
        return intro.Concat(Joue(50, achats));
    }

    [Fact]
    public void J23_LaFinDePartieGagneeOuPerdueEtLaSuite()
    {
        // The first "show" prints the end screen, the second one five seconds later shows whether
        // the date moved, and the last one shows where Next leads.
        string[] fin = { "show", "wait 5", "show", "press boutonNext", "show" };
        // A fresh, empty prefs file, so any winning score beats the stored best and is written
        // under key "l0".
        string prefs = Partie.Prefs();
        // e[0] and e[1] are the end screen before and after the wait, and e[2] is the screen after
        // Next.
        string[] e = Ecrans(Partie.Joue(VictoireMission0().Concat(fin).ToArray(), prefs));

        Assert.Contains("texteDeFinTitre: You win !", e[0]);
        // The regex needs the newline after the digits; without a match the group is empty and
        // int.Parse throws, which fails the test.
        int score = int.Parse(Regex.Match(e[0], @"sousTexteDeFin: High score beaten ! : (\d+)\n").Groups[1].Value);
        Assert.True(score >= 25);
        Assert.Equal(score.ToString(), Partie.Lit(prefs, "l0"));
        // Paused on the end screen, opened once.
        Assert.Equal(Valeur(e[0], "texteDateGameObjectMois") + Valeur(e[0], "texteDateGameObjectAnnee"), Valeur(e[1], "texteDateGameObjectMois") + Valeur(e[1], "texteDateGameObjectAnnee"));
        Assert.Contains("sousTexteDeFin: High score beaten ! : " + score, e[1]);
        Assert.StartsWith("scene 3", e[2]);

        // Mission 1 with only the United States' coal: no green city when it runs out, about 190 turns.
        var perdue = Mission1.Concat(Charbon).Concat(Active("USA")).Concat(new[] { "call DateJeuScript.showacceleromettre", "press vitesse2", "call DateJeuScript.showacceleromettre" }).ToList();
        // Twelve waits of five seconds, each followed by an OK that closes any panel that opened.
        for (int i = 0; i < 12; i++) perdue.AddRange(new[] { "wait 5", "press boutonOK" });
        // "l=1" opens mission 1, as in JeuTests.
        e = Ecrans(Partie.Joue(perdue.Concat(new[] { "show", "press boutonNext", "show" }).ToArray(), Partie.Prefs("l=1")));
        // 75 is mission 1's target of green cities, the same one J9 reads in its panel.
        Assert.Contains("texteDeFinTitre: You lose\nsousTexteDeFin: Your score : 0 / 75\n", e[0]);
        // After a loss, Next leads to scene 1; after the win above it led to scene 3.
        Assert.StartsWith("scene 1", e[1]);
    }

    [Fact]
    public void J25_UneMissionGagneeDebloqueLaSuivante()
    {
        string prefs = Partie.Prefs();
        // e[0] is the unlocks scene after Next, and e[1] is the screen after the title button.
        string[] e = Ecrans(Partie.Joue(VictoireMission0().Concat(new[] { "press boutonNext", "show", "press boutonTitre", "show" }).ToArray(), prefs));
        Assert.StartsWith("scene 3", e[0]);
        Assert.Contains("SceneEndUnlocksTitreNewUnlocksText: New features unlocked !", e[0]);
        Assert.Contains("SceneEndUnlocksBoutonRetourQuestPageText: Next", e[0]);
        // The prefs file starts empty, so the win writes "l" as 1.
        Assert.Equal("1", Partie.Lit(prefs, "l"));
        Assert.StartsWith("scene 0", e[1]);
    }

    [Fact]
    public void UneMissionDejaDebloqueeNeChangeRien()
    {
        // Prefs are cleared and seeded with h at 1 while l is already 2.
        PlayerPrefs.Fichier(null);
        PlayerPrefs.SetInt("h", 1);
        PlayerPrefs.SetInt("l", 2);
        // The unlocks page gets only the two Text fields it writes to.
        var page = new GameObject("page").AddComponent<Page_Unlocks_Script>();
        page.SceneEndUnlocksBoutonRetourQuestPageText = page.gameObject.AddComponent<Text>();
        page.SceneEndUnlocksTitreNewUnlocksText = new GameObject("titre").AddComponent<Text>();
        // One frame lets the page run; l must stay at 2, so a lower mission never lowers the
        // unlock level.
        Player.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("l"));
    }

    [Fact]
    public void J8_UnScoreGagneEnModeLibreEstLeMeilleurDuMonde()
    {
        // Signed in on the mode list, then free mode with the USA leading (10 green cities): coal upgrade,
        // hydro and wind; about 200 turns.
        var debut = new List<string> { "call WelcomeScreenScript.buttonfreemodeclicked", "press WMG_Node_0", "press boutonHighScore", "show",
            "call difficultyScreenScript.clickedBoutonGo", Tape("USA"), "press boutonOK", "wait 1.5" };
        debut.AddRange(Charbon);
        // Node 6 at round 4... rather, node 6 is learnt at round 6, node 3 at round 8 and node 8
        // at round 10, and the USA gets a second activation at round 14.
        var achats = new Dictionary<int, string[][]>
        {
            [0] = new[] { Active("USA"), Active("China"), Active("India") }, [4] = new[] { Active("Russia") }, [6] = new[] { Apprend(6) },
            [8] = new[] { Apprend(3) }, [10] = new[] { Apprend(8) }, [14] = new[] { Active("USA") },
        };
        // Each screen also holds what the commands after its "show" printed, so e[1] includes the
        // leaderboard printed by the high-score button and e[3] includes the Google Play press.
        string[] suite = { "show", "press boutonGameObjectHighScore", "press boutonNext", "show",
            "call WelcomeScreenScript.buttonfreemodeclicked", "press WMG_Node_0", "show", "press boutonGooglePlay" };
        // "l=2" opens free mode, as J20 also uses.
        string sortie = Partie.Joue(debut.Concat(Joue(45, achats)).Concat(suite).ToArray(), Partie.Prefs("l=2"));
        string[] e = Ecrans(sortie);

        Assert.Contains("boutonHighScoreTexte: World's highest score : 0\nboutonTextGooglePlay: Display Google Play ?", e[0]);
        Assert.Contains("texteDeFinTitre: You win !", e[1]);
        string score = Regex.Match(e[1], @"sousTexteDeFin: High score beaten ! : (\d+)\nCongratulations !!\nYou beat the world's best score!").Groups[1].Value;
        Assert.NotEmpty(score);
        Assert.Contains("boutonGameObjectHighScoreTexte: Display Google Play ?", e[1]);
        // The printed leaderboard must list the local player first with the very score from the
        // end text.
        string tableau = "Leaderboard " + GPGSIds.leaderboard_high_score_normal_mode + ":\n  1. local_player " + score + " (";
        Assert.Contains(tableau, e[1]);
        Assert.StartsWith("scene 0", e[2]);
        // Back on the mode list, the world's best now reads the posted score.
        Assert.Contains("boutonHighScoreTexte: World's highest score : " + score + "\n", e[3]);
        Assert.Contains(tableau, e[3]);
    }

    /// <summary>
    /// Builds an end panel with only the texts and button that changetitle and showLeaderboard
    /// write, with all three language statics set to English.
    /// </summary>
    static canvasVictoryOrDefeatScreenScript EcranDeFin()
    {
        langageGestionScript.langage = "English";
        langageGestionScript.identifiantPays = 0;
        difficultyScreenScript.langage = "English";
        var fin = new GameObject("panelEndGame").AddComponent<canvasVictoryOrDefeatScreenScript>();
        fin.texteDeFinTitre = new GameObject("titre").AddComponent<Text>();
        fin.sousTexteDeFin = new GameObject("sousTexte").AddComponent<Text>();
        fin.TextBoutonNextVictoryScreen = new GameObject("suite").AddComponent<Text>();
        fin.boutonGameObjectHighScore = new GameObject("bouton");
        fin.boutonHighScoreText = fin.boutonGameObjectHighScore.AddComponent<Text>();
        return fin;
    }

    [Fact]
    public void UnRecordEgaleNEstPasBattuEtLePaysDeTeteManquantEstDit()
    {
        PlayerPrefs.Fichier(null);
        // Level 2's stored best is 30.
        PlayerPrefs.SetInt("h", 2);
        PlayerPrefs.SetInt("l2", 30);
        difficultyScreenScript.levelChoisi = 2;
        canvasVictoryOrDefeatScreenScript fin = EcranDeFin();

        // A score of 30 only equals the best of 30: the plain score is shown, the high-score
        // button stays hidden, and l2 is not rewritten.
        fin.changetitle(true, 30, 25, true, "UK", 1);
        Assert.Equal("You win !", fin.texteDeFinTitre.text);
        Assert.Equal("Your score : 30", fin.sousTexteDeFin.text);
        Assert.False(fin.boutonGameObjectHighScore.activeSelf);
        // With the fourth argument false and rank 3, the text names the country instead of a
        // score, and 40 is not stored, as the final check on l2 shows.
        fin.changetitle(true, 40, 25, false, "UK", 3);
        Assert.Equal("UK Isn't 1st world power", fin.sousTexteDeFin.text);
        // A loss with the same arguments appends the green-city shortfall (12 / 25) after a
        // newline.
        fin.changetitle(false, 12, 25, false, "UK", 3);
        Assert.Equal("UK Isn't 1st world power\nYou didn't reach the right amount of green cities : 12 / 25", fin.sousTexteDeFin.text);
        Assert.Equal(30, PlayerPrefs.GetInt("l2"));
    }

    [Fact]
    public void LeDefiDuJourPosteSurSonTableauApresUneConnexionRefuseePuisAcceptee()
    {
        // Platform and sign-in flag reset so this test starts signed out; level 100 and defidaily
        // make it the daily challenge, whose best (9) is stored under l1000.
        PlayGamesPlatform.Reset();
        EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready = false;
        PlayerPrefs.Fichier(null);
        PlayerPrefs.SetInt("l1000", 9);
        difficultyScreenScript.levelChoisi = 100;
        uneDifficulteClasseScript.defidaily = true;
        canvasVictoryOrDefeatScreenScript fin = EcranDeFin();

        PlayGamesPlatform.SignInRefused = true;
        var modes = new GameObject("modes");
        modes.SetActive(false);
        difficultyScreenScript liste = modes.AddComponent<difficultyScreenScript>();
        liste.boutonHighScoreTexte = modes.AddComponent<Text>();
        // The text changes at once and the refusal only shows after a frame.
        liste.showHighScore();
        Assert.Equal("Connection\nin progress", liste.boutonHighScoreTexte.text);
        Player.Frame();
        Assert.Equal("Can't connect\nretry ?", liste.boutonHighScoreTexte.text);
        // 12 beats the stored 9 and is saved, but with no sign-in the button offers the world's
        // best instead of Google Play.
        fin.changetitle(true, 12, 10, true, "Sweden", 1);
        Assert.Equal("High score beaten ! : 12", fin.sousTexteDeFin.text);
        Assert.Equal(12, PlayerPrefs.GetInt("l1000"));
        Assert.True(fin.boutonGameObjectHighScore.activeSelf);
        Assert.Equal("Display world's best score", fin.boutonHighScoreText.text);

        PlayGamesPlatform.SignInRefused = false;
        // Once sign-in is accepted, the leaderboard loads for one frame, then the score is posted
        // to the daily board alone: it reads 12 while the normal board stays at 0.
        fin.showLeaderboard();
        Assert.Equal("High Score\n- Loading -", fin.boutonHighScoreText.text);
        Player.Frame();
        Assert.Equal("High score beaten ! : 12\nCongratulations !\nYou did today's task world's best score !", fin.sousTexteDeFin.text);
        Assert.Equal("Display Google Play ?", fin.boutonHighScoreText.text);
        Assert.Equal("12", EnergyWarsGooglePlayGamesStaticScript.fetchScoreOfTheDay());
        Assert.Equal("0", EnergyWarsGooglePlayGamesStaticScript.fetchScore());

        // A score of 8 under the day's best of 12 gets the plain score and the target to beat.
        fin.changetitle(true, 8, 10, true, "Sweden", 1);
        Assert.Equal("Your score : 8\nBeat today's task world's best score :12 green cities", fin.sousTexteDeFin.text);
        // Restores the signed-out state for the next tests in the collection.
        PlayGamesPlatform.Reset();
        EnergyWarsGooglePlayGamesStaticScript.beenauthenticatehedalready = false;
    }
}
