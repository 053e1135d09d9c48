// Runs the built host as the player would: one process, the commands on its standard input,
// what the screen showed read back from its standard output.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public static class Partie
{
    /// <summary>Plays the commands from scene 0 with this prefs file (created empty when null)
    /// and returns what the host printed; an exception the game logged fails the test.</summary>
    public static string Joue(string[] commandes, string prefs = null, string langue = "English")
    {
        prefs ??= Path.GetTempFileName();
        var depart = new ProcessStartInfo("dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        foreach (string a in new[] { typeof(Hote).Assembly.Location, "--prefs", prefs, "--lang", langue, "--seed", "1" })
            depart.ArgumentList.Add(a);
        using Process hote = Process.Start(depart);
        var erreurs = hote.StandardError.ReadToEndAsync();
        foreach (string c in commandes) hote.StandardInput.WriteLine(c);
        hote.StandardInput.WriteLine("quit");
        hote.StandardInput.Close();
        string sortie = hote.StandardOutput.ReadToEnd();
        hote.WaitForExit();
        Assert.DoesNotContain("Exception", erreurs.Result);
        return sortie;
    }

    /// <summary>A prefs file seeded with these "key=value" lines.</summary>
    public static string Prefs(params string[] lignes)
    {
        string chemin = Path.GetTempFileName();
        File.WriteAllLines(chemin, lignes);
        return chemin;
    }

    /// <summary>The value stored under the key in a prefs file, or null.</summary>
    public static string Lit(string prefs, string cle)
    {
        foreach (string ligne in File.ReadAllLines(prefs))
            if (ligne.StartsWith(cle + "=")) return ligne.Substring(cle.Length + 1);
        return null;
    }

    /// <summary>Mission 1 from the welcome screen, its intro panel closed.</summary>
    public static readonly string[] Mission1 = { "call WelcomeScreenScript.loadDifficultyScreen", "press WMG_Node_1", "call difficultyScreenScript.clickedBoutonGo", "press boutonOK", "wait 1.5" };

    /// <summary>Coal learnt in the science tree (pearl 0), back on the map.</summary>
    public static readonly string[] Charbon = { "call GameItselfScript.disableThat", "press WMG_Node_0", "press boutonBuy(Clone)", "press boutonOK", "press boutonRetourScience", "wait 1.5" };

    /// <summary>The screens that "show" printed, in order (each followed by what the next commands printed).</summary>
    public static string[] Ecrans(string sortie) { return Regex.Split(sortie, @"\n(?=scene \d)").Skip(1).ToArray(); }

    /// <summary>The text of the object so named on a screen, or null when it is not shown.</summary>
    public static string Valeur(string ecran, string nom)
    {
        Match m = Regex.Match(ecran, "^" + nom + ": (.*)$", RegexOptions.Multiline);
        return m.Success ? m.Groups[1].Value : null;
    }

    /// <summary>A tap on the first central city of the country, from the countries file and the camera's view of the map.</summary>
    public static string Tape(string pays)
    {
        string ligne = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Resources", "pays.txt"))
            .First(l => !l.StartsWith("#") && l.Split(';')[1].Equals(pays, StringComparison.OrdinalIgnoreCase));
        string[] ville = ligne.Split(';')[13].Split('|')[0].Split(',');
        double x = (int.Parse(ville[0]) / 100.0 - 10.2) / 10.2 * 960 + 960, y = (int.Parse(ville[1]) / 100.0 - 5.5) / 5.7375 * 540 + 540;
        return "tap " + (int)x + " " + (int)y;
    }

    /// <summary>The country's first fossil resource bought from its page, the panels it opens closed.</summary>
    public static string[] Active(string pays)
    {
        return new[] { Tape(pays), "press boutonRessource", "press boutonBuy(Clone)", "press boutonOK", "wait 1", "press boutonOK", "wait 1", "press boutonRetourPays" };
    }
}
