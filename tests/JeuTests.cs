// One test a job of the game scene (J9-J13, J19, J20), played through the built host as a player would.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class JeuTests
{
    /// <summary>Mission 1 from the welcome screen, its intro panel closed, then panel 16 (USA first) after the first turn.</summary>
    static readonly string[] Mission1 =
    {
        "call WelcomeScreenScript.loadDifficultyScreen", "press WMG_Node_1", "call difficultyScreenScript.clickedBoutonGo",
        "press boutonOK", "wait 1.5", "press boutonOK", "wait 1.5",
    };

    static readonly string[] Charbon = { "call GameItselfScript.disableThat", "press WMG_Node_0", "press boutonBuy(Clone)", "press boutonRetourScience" };

    static string[] Joue(params string[][] parties)
    {
        string sortie = Partie.Joue(parties.SelectMany(p => p).ToArray(), Partie.Prefs("l=1"));
        return Regex.Split(sortie, @"\n(?=called |pressed |waited |tapped |scene \d|no button|not interactable|bye)").SkipLast(1).ToArray();
    }

    static string Valeur(string ecran, string nom)
    {
        Match m = Regex.Match(ecran, "^" + nom + ": (.*)$", RegexOptions.Multiline);
        return m.Success ? m.Groups[1].Value : null;
    }

    /// <summary>A tap on the first central city of the country, from the countries file and the camera's view of the map.</summary>
    static string Tape(string pays)
    {
        string ligne = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Resources", "pays.txt"))
            .First(l => !l.StartsWith("#") && l.Split(';')[1].Equals(pays, StringComparison.OrdinalIgnoreCase));
        string[] ville = ligne.Split(';')[13].Split('|')[0].Split(',');
        double x = (int.Parse(ville[0]) / 100.0 - 10.2) / 10.2 * 960 + 960, y = (int.Parse(ville[1]) / 100.0 - 5.5) / 5.7375 * 540 + 540;
        return "tap " + (int)x + " " + (int)y;
    }

    [Fact]
    public void J9_LaMissionConstruitLeMondeEtOuvreSonPanneau()
    {
        string[] r = Joue(Mission1.Take(3).ToArray(), new[] { "show", "press boutonOK", "wait 1", "show" });
        Assert.Contains("leTexte: To win that level, try to finish with 75 green lightened cities, and USA 1st world power.", r[3]);
        Assert.Equal("1st", Valeur(r[6], "TextenomDuPayslePlusRiche"));
        Assert.Equal("Dec", Valeur(r[6], "texteDateGameObjectMois"));
    }

    [Fact]
    public void J10_LesToursAvancentEclairentEtPaient()
    {
        string[] r = Joue(Mission1, Charbon, new[] { Tape("USA"), "press boutonRessource", "press boutonBuy(Clone)", "press boutonRetourPays", "show", "wait 24.5", "show" });
        string avant = r[^3], apres = r[^1];
        Assert.Equal("8", Valeur(avant, "pointsPlayerGameobj"));
        Assert.True(int.Parse(Valeur(apres, "texteDateGameObjectAnnee")) > int.Parse(Valeur(avant, "texteDateGameObjectAnnee")) + 1);
        Assert.True(int.Parse(Valeur(apres, "nbVillesLitBlanc").TrimStart('•')) > 0);
        Assert.True(int.Parse(Valeur(apres, "pointsPlayerGameobj")) > 8);
        Assert.Matches(@"^\+0\.\d\d$", Valeur(apres, "temperatureGameoBjTexte"));
    }

    [Fact]
    public void J11_PauseEtVitesse()
    {
        string[] r = Joue(Mission1, new[] { "call DateJeuScript.showacceleromettre", "show", "wait 3", "call DateJeuScript.showacceleromettre", "show",
            "wait 4", "show", "call DateJeuScript.changespeed 2", "wait 4", "show" });
        Assert.Null(Valeur(r[8], "texteDateGameObjectMois"));
        string mois = Valeur(r[11], "texteDateGameObjectMois");
        Assert.NotNull(mois);
        string[] noms = { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        int Ecart(string a, string b) => (Array.IndexOf(noms, b) - Array.IndexOf(noms, a) + 12) % 12;
        int lent = Ecart(mois, Valeur(r[13], "texteDateGameObjectMois")), rapide = Ecart(Valeur(r[13], "texteDateGameObjectMois"), Valeur(r[16], "texteDateGameObjectMois"));
        Assert.True(lent >= 3);
        Assert.True(rapide >= 2 * lent);
    }

    [Fact]
    public void J12_ArbreDesSciences()
    {
        string[] r = Joue(Mission1, new[] { "call GameItselfScript.disableThat", "show", "press WMG_Node_0", "show", "press boutonBuy(Clone)",
            "press WMG_Node_2", "show", "press boutonBuy(Clone)", "press boutonRetourScience", "show",
            Tape("USA"), "press boutonRessource", "press boutonBuy(Clone)", "press boutonRetourPays", "wait 25",
            "call GameItselfScript.disableThat", "press WMG_Node_2", "press boutonBuy(Clone)", "press boutonRetourScience",
            Tape("China"), "press boutonDevicesOuRessources", "show" });
        Assert.Contains("InfosCompetencesTitre: Science tree", r[8]);
        Assert.Contains("InfosCompetencesTexte: Select a skill", r[8]);
        Assert.Contains("InfosCompetencesTitre: Coal", r[10]);
        Assert.Equal("Learn", Valeur(r[10], "nomBouton"));
        Assert.Equal("-1", Valeur(r[10], "texteinfo"));
        Assert.Contains("InfosCompetencesTitre: Hydro-electric power", r[13]);
        Assert.Contains("nomBouton: Not enough\nmoney", r[13]);
        Assert.Equal("-10", Valeur(r[13], "texteinfo"));
        Assert.Equal("9", Valeur(r[16], "pointsPlayerGameobj"));
        Assert.Matches(@"^0 <size=10>/ [1-9]\d*</size>$", Valeur(r[^1], "textNombreEolienne"));
    }

    [Fact]
    public void J13_PageDuPaysEtActivationDuneRessource()
    {
        string[] r = Joue(Mission1, new[] { Tape("USA"), "show", "press boutonRetourPays" }, Charbon, new[] { Tape("USA"), "press boutonRessource", "show",
            "press boutonBuy(Clone)", "show", "press boutonRetourPays", "wait 15", Tape("USA"), "show", "press boutonDevicesOuRessources", "show" });
        Assert.Contains("infosNomPaysTexte: USA <size=15>(max ● : 204)</size>", r[8]);
        Assert.Contains("infosAtouts1: Rivers : ☻☻☻☻", r[8]);
        Assert.DoesNotContain("New source", r[8]);
        Assert.Equal("Coal mine, not working", Valeur(r[16], "titreResource"));
        Assert.Equal("Activate", Valeur(r[16], "nomBouton"));
        Assert.Equal("Coal mine, working", Valeur(r[18], "titreResource"));
        Assert.Matches(@"^•[1-9]\d*$", Valeur(r[22], "infosVillesTexte"));
        Assert.Equal("Fossile Resources", Valeur(r[24], "boutonDevicesOuRessourcesTexte"));
        Assert.Equal("No renewable technology yet found", Valeur(r[24], "texteAucuneRessourceTexte"));
    }

    [Fact]
    public void J19_LaNouvelleDuneRessourceDisparaitQuandOnLOuvre()
    {
        string[] r = Joue(Mission1, Charbon, new[] { "wait 6", "show" });
        string pays = Regex.Match(Valeur(r[^1], "texteInfoSliderText") ?? "", "^COAL FOUND IN (.+)$").Groups[1].Value;
        Assert.NotEqual("", pays);
        string[] suite = Joue(Mission1, Charbon, new[] { "wait 6", Tape(pays), "press boutonRessource", "press boutonBuy(Clone)", "press boutonRetourPays", "wait 1", "show" });
        Assert.DoesNotContain(pays, Valeur(suite[^1], "texteInfoSliderText") ?? "");
    }

    [Fact]
    public void J20_LeModeLibreFaitChoisirLePaysDeTete()
    {
        string sortie = Partie.Joue(new[] { "call WelcomeScreenScript.buttonfreemodeclicked", "press WMG_Node_0", "call difficultyScreenScript.clickedBoutonGo",
            "show", "wait 2", Tape("China"), "show", "press boutonOK", "wait 3", "show" }, Partie.Prefs("l=2", "h=99"));
        string[] r = Regex.Split(sortie, @"\n(?=called |pressed |waited |tapped |scene \d|bye)");
        Assert.Contains("TextECHooseLeadingCountryText: Choose your leading country", r[3]);
        Assert.DoesNotContain("boutonGraphTexte", r[3]);
        Assert.Contains("Do you confirm you want to play with China first world power ?", r[6]);
        Assert.Equal("China", Regex.Match(r[9], "TextenomDuPayslePlusRiche: .*\n(.*)").Groups[1].Value);
        Assert.Contains("boutonGraphTexte: Lit cities", r[9]);
    }
}
