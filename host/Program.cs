// The start: loads scene 0, then reads the player's commands from standard input, one a line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        var hote = new Hote();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--lang") Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1]);
            else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[i + 1]));
            else if (args[i] == "--prefs") PlayerPrefs.Fichier(args[i + 1]);
        }
        hote.Demarre();
        string ligne;
        while (!Player.quitte && (ligne = Console.ReadLine()) != null)
            if (ligne.Trim().Length > 0) Console.WriteLine(hote.Execute(ligne.Trim()));
    }
}
