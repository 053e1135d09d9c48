// Runs the built host as the player would: one process, the commands on its standard input,
// what the screen showed read back from its standard output.
using System.Diagnostics;
using System.IO;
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
}
