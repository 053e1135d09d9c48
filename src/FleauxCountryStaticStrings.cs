/*
 * Defines static string fields, each holding the same text as its name. They are grouped as land
 * and sea features, climate extremes and an energy intensity entry.
 */
using UnityEngine;

public class FleauxCountryStaticStrings
{
    public static string surfaceLand = "surfaceLand";
    public static string courantsMarins = "courantsMarins";
    public static string surfaceSea = "surfaceSea";
    public static string nbFleuves = "nbFleuves";
    public static string puissanceduvent = "puissanceduvent";
    public static string ensoleillement = "ensoleillement";
    public static string geothermie = "geothermie";

    public static string tropfroid = "tropfroid";
    public static string tropchaud = "tropchaud";

    public static string intensiteEnergetiqueAmeliorable = "intensiteEnergetiqueAmeliorable";
}
