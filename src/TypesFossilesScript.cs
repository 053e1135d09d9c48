/*
 * Builds the registry of fossil and nuclear technologies and applies their discoveries and
 * upgrades. The constructor replaces the static ListeTechnos with a fresh dictionary holding coal,
 * oil, gas and nuclear entries keyed by the TypeRessourceEnergetique strings. Creating any
 * instance therefore resets state that all callers share. updateTechnoDecouverte either multiplies
 * a WorldClass energy intensity for an upgrade key, or marks a base key discovered and advances
 * its entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class TypesFossilesScript
{
    public bool AtLeastOneTechnoDiscovered;
    public static Dictionary<string, TypeFossilesScript> ListeTechnos;

    public TypesFossilesScript()
    {
        ListeTechnos = new Dictionary<string, TypeFossilesScript>();// dictionnaire des différents  types de ressources énergétiques

        ListeTechnos.Add(TypeRessourceEnergetique.coalEnergy, new TypeFossilesScript(TypeRessourceEnergetique.coalEnergy));
        ListeTechnos.Add(TypeRessourceEnergetique.oilEnergy, new TypeFossilesScript(TypeRessourceEnergetique.oilEnergy));
        ListeTechnos.Add(TypeRessourceEnergetique.gasEnergy, new TypeFossilesScript(TypeRessourceEnergetique.gasEnergy));
        ListeTechnos.Add(TypeRessourceEnergetique.nuclearEnergy, new TypeFossilesScript(TypeRessourceEnergetique.nuclearEnergy));
    }

    public void updateTechnoDecouverte(string nomTechno, bool upgradeOrNot)
    {
        // For upgrades, only "coalEnergyUpgrade" and "oilEnergyUpgrade" have an effect. Any other
        // name, including a gas or nuclear upgrade, does nothing.
        if (upgradeOrNot)
        {
            if (nomTechno == TypeRessourceEnergetique.coalEnergy + TypeRessourceEnergetique.upgrade)
            {
                updateIntensiteEnergetiqueCoal();
            }
            else if (nomTechno == TypeRessourceEnergetique.oilEnergy + TypeRessourceEnergetique.upgrade)
            {
                updateIntensiteEnergetiqueOil();
            }
        }
        else
        {
            // A non-upgrade name must be one of the four constructor keys, because the Dictionary
            // indexer throws KeyNotFoundException for a missing key.
            ListeTechnos[nomTechno].decouvert = true;
            ListeTechnos[nomTechno].setProfondeur();
            ListeTechnos[nomTechno].updatelevel();
        }
    }

    public void updateIntensiteEnergetiqueCoal()
    {
        // Each purchase compounds: two calls turn 1.0 into 1.15 and then 1.3225.
        WorldClass.instance.intensiteEnergetiqueCoal = WorldClass.instance.intensiteEnergetiqueCoal * 1.15f;
    }

    public void updateIntensiteEnergetiqueOil()
    {
        WorldClass.instance.intensiteEnergetiqueOil = WorldClass.instance.intensiteEnergetiqueOil * 1.15f;
    }
}
