// One test a job of scenes 0 and 1, played through the built host as a player would.
// J25 (scene 3, reached by winning a game) is in FinDePartieTests.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[Collection("jeu")]
public class EcransTests
{
    const string Missions = "call WelcomeScreenScript.loadDifficultyScreen";
    const string ModesLibres = "call WelcomeScreenScript.buttonfreemodeclicked";
    const string Go = "call difficultyScreenScript.clickedBoutonGo";

    /// <summary>
    /// Counts lines that are exactly "letexte: Lv" and one digit; Multiline makes ^ and $ match at
    /// each line. The tests take that count as the stars on the screen: 6 on the missions list, 2
    /// on the free modes.
    /// </summary>
    static int Etoiles(string ecran) { return Regex.Matches(ecran, @"^letexte: Lv\d$", RegexOptions.Multiline).Count; }

    /// <summary>
    /// Thirty commands: ten times a press on the next button, 3 s of wait and a show, so ten
    /// screens, one after each press.
    /// </summary>
    static string[] DixSlides()
    {
        return Enumerable.Range(0, 10).SelectMany(i => new[] { "press boutonNextGameObj", "wait 3", "show" }).ToArray();
    }

    [Fact]
    public void J1_AccueilDansLaLangueEtIntroApresUnProgres()
    {
        string francais = Partie.Joue(new[] { "show" }, Partie.Prefs("l=1"), "French");
        Assert.Contains("texteboutonPlay: Missions", francais);
        Assert.Contains("texteBoutonFreeMode: Modes libres", francais);
        Assert.Contains("texteBoutonTuto: Intro", francais);

        // With only commands given, the labels come out in English and there is no Intro button,
        // unlike the French run above with l=1.
        string neuf = Partie.Joue(new[] { "show" });
        Assert.Contains("texteBoutonFreeMode: Free modes", neuf);
        Assert.DoesNotContain("texteBoutonTuto", neuf);
    }

    [Fact]
    public void J2_MissionsOuvreLaListeDesSixMissions()
    {
        string prefs = Partie.Prefs();
        string ecran = Partie.Ecrans(Partie.Joue(new[] { Missions, "show" }, prefs, "French"))[0];
        Assert.StartsWith("scene 1", ecran);
        Assert.Contains("titreDescription: Choisissez une mission", ecran);
        Assert.Equal(6, Etoiles(ecran));
        Assert.Equal("0", Partie.Lit(prefs, "h"));
        Assert.Equal("0", Partie.Lit(prefs, "l"));   // seeded by the screen's Start
    }

    [Fact]
    public void J3_ModesLibresAttendentLaTroisiemeMission()
    {
        string refus = Partie.Ecrans(Partie.Joue(new[] { ModesLibres, "show" }))[0];
        Assert.StartsWith("scene 0", refus);
        Assert.Contains("textePanelNoticeFreeModeThirdLevel: Reach the third mission to unlock the free mode", refus);

        string prefs = Partie.Prefs("l=2");
        string ecran = Partie.Ecrans(Partie.Joue(new[] { ModesLibres, "show" }, prefs))[0];
        Assert.StartsWith("scene 1", ecran);
        Assert.Contains("titreDescription: Select a mode", ecran);
        Assert.Contains("(minimum 10 green cities)", ecran);
        Assert.Equal(2, Etoiles(ecran));
        // Opening the free modes leaves h at 99, where the missions list in J2 left it at 0.
        Assert.Equal("99", Partie.Lit(prefs, "h"));
    }

    [Fact]
    public void J4_LIntroMontreDixSlidesPuisRendLeMenu()
    {
        // The first show sees slide one before any press, so r[0] to r[9] are the ten slides and
        // r[10], after the tenth press, is the menu. The eleventh press then finds no next button,
        // and that report lands in r[10]'s text.
        string[] r = Partie.Ecrans(Partie.Joue(new[] { "call WelcomeScreenScript.placetutoIci", "show" }
            .Concat(DixSlides()).Append("press boutonNextGameObj").ToArray(), Partie.Prefs("l=1")));
        string[] slides = r.Take(10).ToArray();
        Assert.All(slides, s => Assert.DoesNotContain("texteboutonPlay", s));
        string[] textes = slides.Select(s => Regex.Match(s, "^texteInfos: (.*)$", RegexOptions.Multiline).Groups[1].Value).ToArray();
        Assert.Equal("At the begining, we could see no lights.", textes[0]);
        Assert.StartsWith("Then, humans started to burn", textes[1]);
        Assert.StartsWith("The goal of this game is not to burn all fossile resources", textes[9]);
        // Each of the ten slides has its own non-empty text.
        Assert.Equal(10, textes.Distinct().Count(t => t.Length > 0));

        Assert.All(slides, s => Assert.Contains("texteboutonSuite: Next", s));
        string menu = r[10];
        Assert.Contains("texteboutonPlay: Missions", menu);
        Assert.DoesNotContain("texteInfos", menu);
        Assert.Contains("no button on screen: boutonNextGameObj", menu);
    }

    [Fact]
    public void J5_UneEtoileMontreSonObjectifEtSonRecordOuLeVerrou()
    {
        // By these prefs, l=1 opens missions 0 and 1 and leaves 2 locked, and l1=42 is mission 1's
        // best score.
        string[] r = Partie.Ecrans(Partie.Joue(new[] { Missions, "press WMG_Node_0", "show", "press WMG_Node_1", "show",
            "press WMG_Node_2", "show" }, Partie.Prefs("l=1", "l1=42")));
        Assert.Contains("titreDescription: Mission 0", r[0]);
        Assert.Contains("description: Finish with <color=#08FF00FF>25 green cities</color>", r[0]);
        Assert.Contains("texteScoreSurCeLevel: Your best score: 0", r[0]);
        Assert.Contains("texteBouton: GO !", r[0]);

        Assert.Contains("titreDescription: Mission 1", r[1]);
        Assert.Contains("75 green cities", r[1]);
        Assert.Contains("<color=#FFCE00FF>USA</color> richest country", r[1]);
        Assert.Contains("texteScoreSurCeLevel: Your best score: 42", r[1]);
        Assert.Contains("texteBouton: GO !", r[1]);

        Assert.Contains("titreDescription: Mission 2", r[2]);
        Assert.Contains("texteBouton: LOCKED", r[2]);
        Assert.Contains("texteScoreSurCeLevel: -", r[2]);
    }

    [Fact]
    public void J6_GoLanceUneMissionOuverteEtIgnoreUneMissionBloquee()
    {
        // With l=2 mission 1 is open: Go loads scene 2 and h becomes 1, the mission pressed.
        string ouverte = Partie.Prefs("l=2");
        string[] r = Partie.Ecrans(Partie.Joue(new[] { Missions, "press WMG_Node_1", Go, "show" }, ouverte));
        Assert.StartsWith("scene 2", r[0]);
        Assert.Equal("1", Partie.Lit(ouverte, "h"));

        string bloquee = Partie.Prefs("l=0");
        // With l=0 mission 1 is locked: Go does nothing, the screen stays on scene 1 and h keeps
        // its 0.
        r = Partie.Ecrans(Partie.Joue(new[] { Missions, "press WMG_Node_1", Go, "show" }, bloquee));
        Assert.StartsWith("scene 1", r[0]);
        Assert.Contains("texteBouton: LOCKED", r[0]);
        Assert.Equal("0", Partie.Lit(bloquee, "h"));

        // Mission 0 on fresh prefs plays the intro slides in scene 1 before the game. r[0] is
        // slide one, r[9] is still scene 1 after nine presses, and r[10] is scene 2 after the
        // tenth.
        r = Partie.Ecrans(Partie.Joue(new[] { Missions, "press WMG_Node_0", Go, "show" }.Concat(DixSlides()).ToArray()));
        Assert.StartsWith("scene 1", r[0]);
        Assert.Contains("texteInfos: At the begining, we could see no lights.", r[0]);
        Assert.StartsWith("scene 1", r[9]);
        Assert.StartsWith("scene 2", r[10]);
    }

    [Fact]
    public void J7_ModesNormalEtDefiDuJourAvecLeursRecords()
    {
        DateTime maintenant = DateTime.UtcNow;
        // The day's country: the days of the months up to this one, itself whole (February has 28),
        // plus the day, brought back into the table's 1..69 by steps of 69.
        int[] jours = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        // Example, on 5 March: 31 + 28 + 31 = 90, plus 5 gives 95, then 95 - 69 = 26.
        int rang = jours.Take(maintenant.Month).Sum() + maintenant.Day;
        while (rang > 69) rang -= 69;
        // The table is read right after this call, and its row rang, first entry, is the name the
        // daily task must show.
        difficultyScreenScript.setTableauCountries();
        string pays = difficultyScreenScript.tableauNomsPays[rang][0];
        string[] commandes = { ModesLibres, "press WMG_Node_0", "show", "press WMG_Node_1", "show" };

        // l=2 opens the free modes. l999 and l1000 are the best scores of the normal and daily
        // modes, and JourAujourdhui set to today keeps the daily one.
        string[] r = Partie.Ecrans(Partie.Joue(commandes,
            Partie.Prefs("l=2", "h=99", "l999=37", "l1000=12", "JourAujourdhui=" + maintenant.DayOfYear)));
        Assert.Contains("titreDescription: Normal mode", r[0]);
        Assert.Contains("texteScoreSurCeLevel: Your best score: 37", r[0]);
        Assert.Contains("titreDescription: Daily task", r[1]);
        Assert.Contains("description: - Today, finish with " + pays + " 1st world power", r[1]);
        Assert.Contains("texteScoreSurCeLevel: Your best score: 12", r[1]);

        // Another day of the year: 365 becomes 1, 40 becomes 41, and 366 becomes 2, so it never
        // equals today. The daily best then reads 0, l1000 is written back as 0 and JourAujourdhui
        // is set to today.
        string autreJour = Partie.Prefs("l=2", "h=99", "l1000=12", "JourAujourdhui=" + (maintenant.DayOfYear % 365 + 1));
        r = Partie.Ecrans(Partie.Joue(commandes, autreJour));
        Assert.Contains("texteScoreSurCeLevel: Your best score: 0", r[1]);
        Assert.Equal("0", Partie.Lit(autreJour, "l1000"));
        Assert.Equal(maintenant.DayOfYear.ToString(), Partie.Lit(autreJour, "JourAujourdhui"));
    }
}
