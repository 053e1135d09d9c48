/*
 * Keeps the registry of hydro, wind, solar and nuclear technologies and passes each discovery or
 * upgrade on to every country in WorldClass. The constructor resets the static ListeTechnos
 * dictionary and the list of discovered names, so both are shared and rebuilt whenever an instance
 * is made. updateTechnoDecouverte treats the first call for a key as a discovery and every later
 * call as an upgrade.
 */
using System.Collections.Generic;
using UnityEngine;

public class TypesGreensScript
{
    public bool AtLeastOneTechnoDiscovered;
    /// <summary>
    /// Receives each key once, on its first discovery, in discovery order.
    /// </summary>
    public static List<string> listeDesTechnosDecouvertes;
    public static Dictionary<string, TypeGreenScript> ListeTechnos;

    public TypesGreensScript()
    {
        ListeTechnos = new Dictionary<string, TypeGreenScript>();// dictionnaire des différents  types de ressources énergétiques

        ListeTechnos.Add(TypeRessourceEnergetique.hydroEnergy, new TypeGreenScript(TypeRessourceEnergetique.hydroEnergy, /* valeur de depart pour hydro */ 0));
        ListeTechnos.Add(TypeRessourceEnergetique.windEnergy, new TypeGreenScript(TypeRessourceEnergetique.windEnergy, 0));
        ListeTechnos.Add(TypeRessourceEnergetique.solarEnergy, new TypeGreenScript(TypeRessourceEnergetique.solarEnergy, 0));
        ListeTechnos.Add(TypeRessourceEnergetique.nuclearEnergy, new TypeGreenScript(TypeRessourceEnergetique.nuclearEnergy, 0));

        listeDesTechnosDecouvertes = new List<string>();
    }

    public void updateTechnoDecouverte(string nomTechno)
    {
        // The key must be one of the four constructor keys, since the Dictionary indexer throws
        // for any other. On the first call the entry is marked discovered and recorded, and each
        // country adds the device.
        if (!ListeTechnos[nomTechno].decouvert)
        {
            ListeTechnos[nomTechno].decouvert = true;
            AtLeastOneTechnoDiscovered = true;
            listeDesTechnosDecouvertes.Add(nomTechno);

            for ( int i = 0; i < WorldClass.instance.tousLesPays.Length; i++ )
            {
                WorldClass.instance.tousLesPays[i].addDeviceBecauseNewTechnoGreenHasBeenUnlocked( ListeTechnos[nomTechno] );
            }
        }
        else
        {
            // Later calls upgrade the tech, then have each country recompute its maximum number of
            // this device.
            ListeTechnos[nomTechno].upgradeTech();
            for ( int i = 0; i < WorldClass.instance.tousLesPays.Length; i++ )
            {
                WorldClass.instance.tousLesPays[i].DicoDesDevicesPossiblesOfThisCountry[nomTechno].recalculnbMaxDeCeDevicePourCePays();
            }
        }
        
        // This runs on both paths, so the level rises on discovery and again on every upgrade.
        ListeTechnos[nomTechno].updatelevel();
    }

    public void checkDisponibility( countryClass unPays, int unIndexDeTechno )
    {
        // rien a faire on checkera vis a visde cette info directe
    }
}
