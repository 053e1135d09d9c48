/*
 * Describes one energy resource or skill: its key name, display colour, discovery flag, yearly
 * extracted amount and a level counter. The static members are lookups keyed by the same strings.
 * returnTexteDansBonLangageSelonType gives the French or English label or skill-menu description,
 * returnCouleurSelonType the colour, and returnCoutSelonType the price for a level. The text
 * lookup reads the language from langageGestionScript. In description mode it also reads the
 * unlocked state from InGameMenuScript.instance, so both must be ready before descriptions are
 * requested. Other classes use the static key fields as dictionary keys and as arguments to these
 * lookups.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class TypeRessourceEnergetique
{
    public bool decouvert;
    public Color32 uneCouleur;
    public int doseExtraiteCetteAnnee;
    public int height;
    Sprite[] listeDesIconesPictos = new Sprite[7];
    public Sprite iconeDeCetteRessourceLa;
    /// <summary>
    /// Empty until setCouleurSelonType stores a key in it.
    /// </summary>
    public string nom = string.Empty;
    public int numeroOrdreDansCourbe = 99;

    /// <summary>
    /// Starts at -1, so the first updatelevel call brings it to 0.
    /// </summary>
    int level = -1;

    /// <summary>
    /// Static, so every instance shares it. getcolor overwrites it on each call, and it holds this
    /// preset colour until the first call.
    /// </summary>
    public static Color32 derniereCouleurDemandee = new Color32 ( 100, 200, 255, 255 );


    /// <summary>
    /// Keys for the resource types. The switch statements in this class compare against the same
    /// literal strings, so each field's value must stay equal to its case label, or the lookups
    /// fall to their default branch.
    /// </summary>
    public static string hydroEnergy = "hydroEnergy";
    public static string windEnergy = "windEnergy";
    public static string solarEnergy = "solarEnergy";
    public static string geothermalEnergy = "geothermalEnergy";
    public static string coalEnergy = "coalEnergy";
    public static string oilEnergy = "oilEnergy";
    public static string gasEnergy = "gasEnergy";


    /// <summary>
    /// Suffix joined to a base key to name its upgrade skill: coalEnergy + upgrade gives
    /// "coalEnergyUpgrade". That is the label matched in the text switch and in
    /// TypesFossilesScript.updateTechnoDecouverte, and the exact casing must be kept because the
    /// string comparisons are exact.
    /// </summary>
    public static string upgrade = "Upgrade";

    public static string nuclearEnergy = "nuclearEnergy";

    /// <summary>
    /// Stores the key as nom and its colour. A key without a colour case, such as an upgrade key,
    /// "betterheater" or "solidarite", still sets nom but gets opaque black.
    /// </summary>
    public void setCouleurSelonType ( string unevaleur )
    {
        nom = unevaleur;
        // The colour comes from returnCouleurSelonType directly, so this call does not touch the
        // shared derniereCouleurDemandee.
        uneCouleur = returnCouleurSelonType ( unevaleur );
    }

    /// <summary>
    /// The value is lower case, matching the "betterheater" case label exactly.
    /// </summary>
    public static string betterHeater = "betterheater";
    public static string solidarite = "solidarite";

    /// <summary>
    /// Writes into the static derniereCouleurDemandee field as a side effect before returning the colour.
    /// </summary>
    public static Color32 getcolor ( string unevaleur )
    {
        derniereCouleurDemandee = returnCouleurSelonType ( unevaleur );
        return derniereCouleurDemandee;
    }

    /// <summary>
    /// With contexteMenuItemDescriptionSelonLevel false, this returns only the short name. With it
    /// true, each known key picks one of three texts from its entry in
    /// InGameMenuScript.instance.dictionaryCompetences. It gives a discovery description while
    /// unlockedCompetence is false and a next-level description once the skill is unlocked. When
    /// perledejaAchetee is true it gives an already-learned message, but that flag is consulted
    /// only for an unlocked skill.
    /// </summary>
    public static string returnTexteDansBonLangageSelonType ( string unevaleur, bool contexteMenuItemDescriptionSelonLevel = false, bool perledejaAchetee = false )
    {
        // Each case sets the name first, then overwrites it with a description if one was
        // requested. Every case returns at the end of its own block, so none falls through.
        string returnString = string.Empty;
        switch (unevaleur)
        {
            // Base coal key. For example, with description mode on, a locked skill gives the
            // discovery text, and an unlocked skill with perledejaAchetee false gives the
            // dig-deeper text.
            case "coalEnergy":
                {
                    // Only the exact value "French" selects the French texts. Every other value
                    // falls to the English branch, which holds the same three-state structure.
                    if ( "French" == langageGestionScript .langage )
                    {
                        returnString = "Charbon";
                        if ( contexteMenuItemDescriptionSelonLevel )
                        {
                            
                            // dictionaryCompetences is read only in description mode, so plain
                            // name requests never touch InGameMenuScript.
                            if ( ! InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Découvrir l'exploitation et l'usage industriel du charbon. Le charbon découvert sera partagé en fonction de la richesse des pays et en apportant un revenu au pays producteur.";
                            }

                            else
                            {
                                // Reached only for an unlocked skill. It shows the next-purchase
                                // text until perledejaAchetee is true.
                                if (!perledejaAchetee)
                                {
                                    returnString = "Creuser plus profondément pour découvrir de nouveaux gisements";
                                }
                                else
                                {
                                    returnString = "Vous avez déjà appris cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        // English name, used whenever the language is not exactly "French".
                        returnString = "Coal";
                        if (contexteMenuItemDescriptionSelonLevel )
                        {
                            if ( ! InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Discover the industrial use and production of coal. The coal found will be shared between countries according to their wealth. The producer will get some wealth from the sales.";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Dig deeper to find new spots";
                                }
                                else
                                {
                                    returnString = "You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }
            // Unlike the resource cases, the locked and the unlocked-but-unbought descriptions
            // here are the same text, so only perledejaAchetee changes what is shown.
            case "betterheater":
                {
                    if ( "French" == langageGestionScript .langage )
                    {
                        returnString = "Efficacité thermique pays froids";
                        if ( contexteMenuItemDescriptionSelonLevel )
                        {

                            if ( ! InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Techniques améliorant l'efficacité énergetique des chauffages et de l'isolation et diminuant de 50% le handicap sur la richesse en pays froid ou très froid.";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Techniques améliorant l'efficacité énergetique des chauffages et de l'isolation et diminuant de 50% le handicap sur la richesse en pays froid ou très froid.";
                                }
                                else
                                {
                                    returnString = "Vous avez déjà appris cette compétence";

                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Better heaters efficiency";
                        if ( contexteMenuItemDescriptionSelonLevel )
                        {
                            if ( !InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Technical upgrades on heaters and thermal insulation, reducing by 50% the damage on cold and very cold countries's wealth";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Technical upgrades on heaters and thermal insulation, reducing by 50% the damage on cold and very cold countries's wealth";
                                }
                                else
                                {
                                    returnString = "You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }
            // Reached with the key built as coalEnergy + upgrade. The locked and unbought states
            // share one description, and its 15% corresponds to the 1.15 multiplier applied in
            // TypesFossilesScript.updateIntensiteEnergetiqueCoal.
            case "coalEnergyUpgrade":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Amelioration charbon";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Ameliore de 15% l'intensité énergetique du charbon";
                            }
                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Ameliore de 15% l'intensité énergetique du charbon";
                                }
                                else
                                {
                                    returnString = "Vous avez déjà appris cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Coal upgrade";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "+15% energetical intensity power of coal";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "+15% energetical intensity power of coal";
                                }
                                else
                                {
                                    returnString = "You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }
            // Same pattern as the coal upgrade, for oilEnergy + upgrade and the oil intensity
            // multiplier in TypesFossilesScript.
            case "oilEnergyUpgrade":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Amelioration Pétrole";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Ameliore de 15% l'intensité énergetique du pétrole";
                            }
                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Ameliore de 15% l'intensité énergetique du pétrole";
                                }
                                else
                                {
                                    returnString = "Vous avez déjà appris cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Oil upgrade";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "+15% energetical intensity power of oil";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "+15% energetical intensity power of oil";
                                }
                                else
                                {
                                    returnString = "You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }
            // Same three-state pattern as coalEnergy, with oil wording and the same dig-deeper
            // next-level text.
            case "oilEnergy":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Pétrole";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Découvrir l'exploitation industrielle du pétrole. Le pétrole découvert sera partagé au monde entier, en fonction de la richesse des pays.";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Creuser plus profondément pour découvrir de nouveaux gisements";
                                }
                                else
                                {
                                    returnString = "Vous avez déjà appris cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Oil";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Discover the industrial production of oil. The oil you'll found will be shared between countries according to their wealth. The producer will get some wealth from the sales.";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Dig deeper to find new spots";
                                }
                                else
                                {
                                    returnString = "You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }

            // Gas follows the coal pattern: a discovery text while locked, then the dig-deeper
            // text until bought.
            case "gasEnergy":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Gaz";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Le gaz pollue deux fois moins que le pétrole et le charbon mais il est plus cher à produire. Le gaz découvert sera partagé entre les pays en fonction de leur richesse.";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Creuser plus profondément pour découvrir de nouveaux gisements";
                                }
                                else
                                {
                                    returnString = "Vous avez déjà appris cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Gas";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Gas pollute less then coal & oil. The gas you'll found will be shared between countries according to their wealth. The producer will get some wealth from the sales.";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Dig deeper to find new spots";
                                }
                                else
                                {
                                    returnString = "You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }
            // For the renewable keys, the unlocked-but-unbought text describes the next level:
            // twice the maximum number of installations per country at a 50% higher build cost.
            // The already-learned text here starts with a dash, unlike the fossil cases.
            case "hydroEnergy":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Energie hydraulique";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Construire des barrages. Les pays le feront automatiquement s'ils ont assez de richesse et de fleuves";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "+100% de barrages maximum par pays (bien!)\n+50% cout de construction (moins bien !)";
                                }
                                else
                                {
                                    returnString = "-Vous possédez déjà cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        // English name and texts mirror the French branch, including the leading
                        // dash on the already-learned message.
                        returnString = "Hydro-electric power";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Grant your countries the ability to build dams. Each country will build them automaticaly if they have enough wealth and rivers";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "+100% maximum number of dams per country (good!)\n+50% constructions costs (bad for developping countries)";
                                }
                                else
                                {
                                    returnString = "-You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }

            // Same pattern as hydroEnergy, for wind turbine fields.
            case "windEnergy":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Energie éolienne";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Construire des éoliennes. Les pays le feront automatiquement, en fonction de leur richesse et s'ils ont du vent";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "+100% de parcs éoliens maximum par pays (bien!)\n+50% cout de construction (moins bien !)";
                                }
                                else
                                {
                                    returnString = "-Vous possédez déjà cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Wind energy";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Grant your countries the ability to build wind turbines . Each country will build them automaticaly if they have enough wealth and wind";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "+100% maximum wind turbine fields per country (good!)\n+50% constructions costs (bad for developping countries)";
                                }
                                else
                                {
                                    returnString = "-You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }

            // Same pattern as hydroEnergy, for solar panel fields.
            case "solarEnergy":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Energie solaire";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Chaque pays construira automatiquement des panneaux photovoltaiques s'ils ont assez de richesse et d'ensoleillement";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "+100% de champs de panneaux solaires max par pays (bien!)\n+50% cout de construction (moins bien!)";
                                }
                                else
                                {
                                    returnString = "-Vous possédez déjà cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Solar energy";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Each country will build photovoltaic panels automaticaly if they have enough wealth and sun";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "+100% maximum number of sun panel fields per country (good!)\n+50% constructions costs (bad for developping countries)";
                                }
                                else
                                {
                                    returnString = "-You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }

            // The locked text describes the solidarity ability itself. The unlocked text describes
            // the next level, a gauge that charges twice as fast.
            case "solidarite":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Fond de solidarité humaine";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Aide spéciale activable à la demande, annulant toutes les guerres et réparant instantanément les dégats crées par les ouragans";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Chargement de la jauge 2X plus rapide";
                                }
                                else
                                {
                                    returnString = "-Vous possédez déjà cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Human solidarity plan";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Special force that can vanish every wars and hurricanes penalties for some time once it has been launched from the map screen";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Solidarity charges 2 times faster";
                                }
                                else
                                {
                                    returnString = "-You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }

            // The name is "Uranium" in both languages. The descriptions follow the coal pattern,
            // with uranium wording in the dig-deeper text.
            case "nuclearEnergy":
                {
                    if ("French" == langageGestionScript.langage)
                    {
                        returnString = "Uranium";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Découvrir l'exploitation de l'Uranium. L'uranium exploité sera partagé entre les dix pays les plus riches du moment, seules habilités à construire des centrales.";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Creuser plus profondément pour découvrir de nouveaux gisements d'uranium";
                                }
                                else
                                {
                                    returnString = "-Vous possédez déjà cette compétence";
                                }
                            }
                        }
                    }
                    else
                    {
                        returnString = "Uranium";
                        if (contexteMenuItemDescriptionSelonLevel)
                        {
                            if (!InGameMenuScript.instance.dictionaryCompetences[unevaleur].unlockedCompetence)
                            {
                                returnString = "Discover the industrial use and production of uranium. The uranium found will be shared between countries according to their wealth. The producer will get some wealth from the sales.";
                            }

                            else
                            {
                                if (!perledejaAchetee)
                                {
                                    returnString = "Dig deeper to find new uranium spots";
                                }
                                else
                                {
                                    returnString = "-You already got that skill";
                                }
                            }
                        }
                    }
                    return returnString;
                }



            // Any other key, including null, empty or upgrade keys other than coal and oil,
            // returns the coal name. It never gives a description or reads dictionaryCompetences,
            // whatever the flags.
            default:
                {
                    if ( "French" == langageGestionScript .langage )
                    {
                        returnString = "Charbon";
                    }
                    else
                        returnString = "Coal";

                    return returnString;
                }
        }
    }

    /// <summary>
    /// Gives a fixed opaque colour for each of the seven base resource keys.
    /// </summary>
    public static Color32 returnCouleurSelonType ( string unevaleur )
    {
        switch (unevaleur)
        {
            case "coalEnergy":
                return new Color32 ( 100, 220, 254, 255 );

            case "oilEnergy":
                return new Color32 ( 20, 150, 250, 255 );

            case "gasEnergy":
                return new Color32 ( 0, 250, 240, 255 );

            case "hydroEnergy":
                return new Color32 ( 0, 150, 10, 255 );

            case "windEnergy":
                return new Color32 ( 0, 200, 20, 255 );

            case "solarEnergy":
                return new Color32 ( 0, 250, 30, 255 );

            case "nuclearEnergy":
                return new Color32 ( 255, 0, 253, 255 );


            // Every other key, including the upgrade keys, "betterheater" and "solidarite", gets
            // opaque black.
            default:
                return new Color32 ( 0, 0, 0, 255 );
        }
    }

    public void updatelevel ()
    {
        // Adds one with no upper bound.
        level++;
    }


    /// <summary>
    /// Price of a level. The base is 10, tripled to 30 for an upgrade, then multiplied by
    /// (levelDeLaCompetence + 1). For example, oil level 2 costs 10 + 10*2 = 30, and as an upgrade 30 +
    /// 30*2 = 90.
    /// </summary>
    public static int returnCoutSelonType ( string unevaleur, int levelDeLaCompetence, bool upgrade )
    {
        // Base price before upgrade tripling and level scaling.
        int returnvalue = 10;

        // Inside this method, upgrade is the bool parameter, which hides the static "Upgrade"
        // string field of the same name.
        if ( upgrade )
            returnvalue *= 3;

        switch (unevaleur)
        {
            // Only the base coal key is special. "coalEnergyUpgrade" falls to the default branch.
            case "coalEnergy":
                {
                    // For coal at level 0 or below, the base is replaced by 1, even the tripled
                    // upgrade base of 30. Level 0 then costs 1, and level -1 gives 1 + 1 × -1 = 0.
                    // From level 1 up, coal costs the same as other keys, for example 20 at level
                    // 1 or 60 as an upgrade.
                    if ( levelDeLaCompetence <= 0 )
                    {
                        returnvalue = 1;
                    }

                    returnvalue += ( returnvalue * levelDeLaCompetence );
                    return returnvalue;
                }
            default:
                {
                    // Negative levels skip scaling and keep the base, so level -1 costs 10, or 30
                    // for an upgrade. Level 0 also gives the base, since base × 0 adds nothing.
                    if ( levelDeLaCompetence >= 0 )
                    {
                        returnvalue += ( returnvalue * levelDeLaCompetence );
                    }
                    return returnvalue;
                }
        }
    }
}
