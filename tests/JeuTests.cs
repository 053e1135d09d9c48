// One test a job of the game scene (J9-J13, J19, J20), played through the built host as a player would.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Partie;

/// <summary>
/// Each test starts its own host process with a fresh prefs file and reads back what each "show"
/// printed.
/// </summary>
public class JeuTests
{
    /// <summary>What each "show" printed, playing the parts in turn from the welcome screen with mission 1 open.</summary>
    static string[] Joue(params string[][] parties)
    {
        // "l=1" opens mission 1; the parts are flattened in order into one command list.
        return Partie.Ecrans(Partie.Joue(parties.SelectMany(p => p).ToArray(), Partie.Prefs("l=1")));
    }

    [Fact]
    public void J9_LaMissionConstruitLeMondeEtOuvreSonPanneau()
    {
        // Take(3) stops before the intro panel's OK, so r[0] is that panel and r[1] is the map
        // after it closes.
        string[] r = Joue(Mission1.Take(3).ToArray(), new[] { "show", "press boutonOK", "wait 1", "show" });
        Assert.Contains("leTexte: To win that level, try to finish with 75 green lightened cities, and USA 1st world power.", r[0]);
        Assert.Equal("1st", Valeur(r[1], "TextenomDuPayslePlusRiche"));
        Assert.Equal("CLICK ON SCIENCE BUTTON", Valeur(r[1], "texteInfoSliderText"));
        Assert.Equal("Jan", Valeur(r[1], "texteDateGameObjectMois"));     // no other panel: the game runs
    }

    [Fact]
    public void J10_LesToursAvancentEclairentEtPaient()
    {
        // r[0] comes right after the USA's mine is bought, and r[1] after 24.5 seconds at normal
        // speed.
        string[] r = Joue(Mission1, Charbon, Active("USA"), new[] { "show", "wait 24.5", "show" });
        string avant = r[0], apres = r[1];
        Assert.Equal("8", Valeur(avant, "pointsPlayerGameobj"));
        Assert.DoesNotContain("CLICK ON SCIENCE", avant);          // gone once the science tree has been used
        Assert.True(int.Parse(Valeur(apres, "texteDateGameObjectAnnee")) > int.Parse(Valeur(avant, "texteDateGameObjectAnnee")) + 1);
        // The lit-city count is printed with a leading bullet, which is trimmed before parsing.
        Assert.True(int.Parse(Valeur(apres, "nbVillesLitBlanc").TrimStart('•')) > 0);
        Assert.True(int.Parse(Valeur(apres, "pointsPlayerGameobj")) > 8);
        Assert.Matches(@"^\+0\.\d\d$", Valeur(apres, "temperatureGameoBjTexte"));
    }

    [Fact]
    public void J11_PauseEtVitesse()
    {
        // The first call hides the date, so r[0] has no month; r[1] is after the second call, r[2]
        // four seconds later, and r[3] four seconds after speed 2.
        string[] r = Joue(Mission1, new[] { "call DateJeuScript.showacceleromettre", "show", "wait 3", "call DateJeuScript.showacceleromettre", "show",
            "wait 4", "show", "call DateJeuScript.changespeed 2", "wait 4", "show" });
        Assert.Null(Valeur(r[0], "texteDateGameObjectMois"));
        string mois = Valeur(r[1], "texteDateGameObjectMois");
        Assert.NotNull(mois);
        string[] noms = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        // Counts months forward with a wrap, for example Nov to Feb is (1 - 10 + 12) % 12 = 3;
        // more than eleven months in one wait would wrap and read too low.
        int Ecart(string a, string b) => (Array.IndexOf(noms, b) - Array.IndexOf(noms, a) + 12) % 12;
        int lent = Ecart(mois, Valeur(r[2], "texteDateGameObjectMois")), rapide = Ecart(Valeur(r[2], "texteDateGameObjectMois"), Valeur(r[3], "texteDateGameObjectMois"));
        // Four seconds at normal speed pass at least three months, and speed 2 must pass at least
        // twice as many.
        Assert.True(lent >= 3);
        Assert.True(rapide >= 2 * lent);
    }

    [Fact]
    public void J12_ArbreDesSciences()
    {
        // Coal is bought, node 2 (hydro) is refused for lack of money, then learnt after 25
        // seconds, and China's devices page is read.
        string[] r = Joue(Mission1, new[] { "call GameItselfScript.disableThat", "show", "press WMG_Node_0", "show", "press boutonBuy(Clone)",
            "press WMG_Node_2", "show", "press boutonBuy(Clone)", "press boutonRetourScience", "show" }, Active("USA"), new[] { "wait 25",
            "call GameItselfScript.disableThat", "press WMG_Node_2", "press boutonBuy(Clone)", "press boutonRetourScience",
            Tape("China"), "press boutonDevicesOuRessources", "show", "press boutonDevice", "show" });
        Assert.Contains("InfosCompetencesTitre: Science tree", r[0]);
        Assert.Contains("InfosCompetencesTexte: Select a skill", r[0]);
        Assert.Contains("InfosCompetencesTitre: Coal", r[1]);
        Assert.Equal("Learn", Valeur(r[1], "nomBouton"));
        // texteinfo carries the node's cost as a negative number: -1 for coal here and -10 for
        // hydro.
        Assert.Equal("-1", Valeur(r[1], "texteinfo"));
        Assert.Contains("InfosCompetencesTitre: Hydro-electric power", r[2]);
        Assert.Contains("nomBouton: Not enough\nmoney", r[2]);
        Assert.Equal("-10", Valeur(r[2], "texteinfo"));
        Assert.Equal("9", Valeur(r[3], "pointsPlayerGameobj"));
        // The count is printed as "0 / max", with the max in a smaller size and required to be
        // positive.
        Assert.Matches(@"^0 <size=10>/ [1-9]\d*</size>$", Valeur(r[4], "textNombreEolienne"));
        Assert.Matches(@"^Cost of construction : \d+\$ every 6 months$", Valeur(r[5], "descriptionResource"));
    }

    [Fact]
    public void J13_PageDuPaysEtActivationDuneRessource()
    {
        // The USA's page is read before coal, then its resource is read, the devices tab, the
        // purchase, and the page again after 15 seconds.
        string[] r = Joue(Mission1, new[] { Tape("USA"), "show", "press boutonRetourPays" }, Charbon, new[] { Tape("USA"), "press boutonRessource", "show",
            "press boutonDevicesOuRessources", "show", "press boutonDevicesOuRessources", "press boutonRessource",
            "press boutonBuy(Clone)", "show", "press boutonRetourPays", "wait 15", Tape("USA"), "show", "press boutonRessource", "show", "press boutonDevicesOuRessources", "show" });
        Assert.Contains("infosNomPaysTexte: USA <size=15>(max ● : 204)</size>", r[0]);
        Assert.Contains("infosAtouts1: Rivers : ☻☻☻☻", r[0]);
        // Before coal is learnt, the page offers no new source.
        Assert.DoesNotContain("New source", r[0]);
        Assert.Equal("Coal mine, not working", Valeur(r[1], "titreResource"));
        Assert.Equal("Activate", Valeur(r[1], "nomBouton"));
        Assert.Null(Valeur(r[2], "nomBouton"));                  // the resource's buy button goes with its block
        Assert.Equal("Coal mine, working", Valeur(r[3], "titreResource"));
        // Fifteen seconds after activation the country has lit cities.
        Assert.Matches(@"^•[1-9]\d*$", Valeur(r[4], "infosVillesTexte"));
        Assert.Equal("Coal mine, working", Valeur(r[5], "titreResource"));
        // On the devices tab, the tab button offers the way back to fossil resources.
        Assert.Equal("Fossile Resources", Valeur(r[6], "boutonDevicesOuRessourcesTexte"));
        Assert.Equal("No renewable technology yet found", Valeur(r[6], "texteAucuneRessourceTexte"));
    }

    [Fact]
    public void J19_LaNouvelleDuneRessourceDisparaitQuandOnLOuvre()
    {
        // Three seconds after coal is learnt, the news slider names a country where coal was
        // found.
        string[] r = Joue(Mission1, Charbon, new[] { "wait 3", "show" });
        // The ?? "" turns a missing slider into a failed match, so the empty group fails the next
        // assertion.
        string pays = Regex.Match(Valeur(r[^1], "texteInfoSliderText") ?? "", "^COAL FOUND IN (.+)$").Groups[1].Value;
        Assert.NotEqual("", pays);
        // The same commands with the same seed are replayed, then the named country's resource is
        // opened.
        string[] suite = Joue(Mission1, Charbon, new[] { "wait 3" }, Active(pays), new[] { "show" });
        Assert.DoesNotContain(pays, Valeur(suite[^1], "texteInfoSliderText") ?? "");
    }

    [Fact]
    public void J20_LeModeLibreFaitChoisirLePaysDeTete()
    {
        // "l=2" and "h=99" open free mode: the leader chooser, a tap on China, then the
        // confirmation.
        string sortie = Partie.Joue(new[] { "call WelcomeScreenScript.buttonfreemodeclicked", "press WMG_Node_0", "call difficultyScreenScript.clickedBoutonGo",
            "show", "wait 2", Tape("China"), "show", "press boutonOK", "wait 3", "show" }, Partie.Prefs("l=2", "h=99"));
        string[] r = Ecrans(sortie);
        Assert.Contains("TextECHooseLeadingCountryText: Choose your leading country", r[0]);
        // The graph button is absent until a leading country is confirmed.
        Assert.DoesNotContain("boutonGraphTexte", r[0]);
        Assert.Contains("Do you confirm you want to play with China first world power ?", r[1]);
        // The line after the ranking label ("1st" in J9) holds the leading country's name.
        Assert.Equal("China", Regex.Match(r[2], "TextenomDuPayslePlusRiche: .*\n(.*)").Groups[1].Value);
        Assert.Contains("boutonGraphTexte: Lit cities", r[2]);
    }
}
