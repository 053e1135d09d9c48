/*
 * Green energy type whose constructor reads its name to choose a slot index, a level and the
 * country factors that affect it; upgradeTech raises the level and the cost of one device.
 */
using System.Collections.Generic;
using UnityEngine;

public class TypeGreenScript : TypeRessourceEnergetique {
    public int indexReferenceSlotNecessaire;
    public int level;
    public string[] typesDeFleauxCountryImpactantCetteEnergie;
    public int nbDeConstructionDeBaseAtLevel0 = 5;
    public int costOfOneDevice = 50;
    public TypeGreenScript (string unNom, int unlevel)
    {
        nom = unNom;
        // For an unmatched name, unlevel is ignored: indexReferenceSlotNecessaire and level stay 0
        // and the factors array stays null. nuclearEnergy sets a level and a slot index but also
        // leaves the factors array null.
        switch (nom)
        {
            // ON FAIT LES HYDROS
            case "hydroEnergy":
                indexReferenceSlotNecessaire = 0;
                level = unlevel;
                typesDeFleauxCountryImpactantCetteEnergie = new string[] { FleauxCountryStaticStrings.nbFleuves };
                break;
            case "windEnergy":
                indexReferenceSlotNecessaire = 1;
                level = unlevel;
                typesDeFleauxCountryImpactantCetteEnergie = new string[] { FleauxCountryStaticStrings.puissanceduvent };
                break;
            case "solarEnergy":
                indexReferenceSlotNecessaire = 4;
                level = unlevel;
                typesDeFleauxCountryImpactantCetteEnergie = new string[] { FleauxCountryStaticStrings.ensoleillement };
                break;
            case "nuclearEnergy":
                indexReferenceSlotNecessaire = 1;
                level = unlevel;
                break;
            default:
            break;
        }
    }

    /// <summary>
    /// Each call adds half the current cost, rounded down. Starting from 50, the cost goes 50, 75,
    /// 112, 168.
    /// </summary>
    public void upgradeTech() {
        level++;
        costOfOneDevice += (int)Mathf.Floor(costOfOneDevice * 0.5f);
    }

}
