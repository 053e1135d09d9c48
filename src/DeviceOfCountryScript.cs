/*
 * Tracks how many devices of one green energy type a country has built and how many it may build.
 * The cap is computed in the constructor and can be recomputed later, for example after the energy
 * type's level changes. Purchases raise the built count and destructions lower it.
 */
using UnityEngine;
public class DeviceOfCountryScript
{
    // wind eolienne, countrySolare panneauCountrySolaire, etc
    public int nbDeCeDeviceBuilt;
    public int nbMaxDeCeDevice;
    public TypeGreenScript typederessourceEnergetiqueVerte;
    public countryClass pays;

    public DeviceOfCountryScript(TypeGreenScript typederessourceEnergetiqueVerte1,countryClass lepays)
    {
        typederessourceEnergetiqueVerte = typederessourceEnergetiqueVerte1;
        pays = lepays;
        recalculnbMaxDeCeDevicePourCePays();
    }

    public void recalculnbMaxDeCeDevicePourCePays()
    {
        // The base cap grows linearly with level, because level 0 gives one times the base. For
        // example, a base of 3 at level 2 gives 9.
        nbMaxDeCeDevice = typederessourceEnergetiqueVerte.nbDeConstructionDeBaseAtLevel0 * (typederessourceEnergetiqueVerte.level + 1);
        // Each listed factor multiplies the cap, and the result is truncated to int after every
        // step. For example, 9 times 0.5 gives 4.
        for (int i = 0; i < typederessourceEnergetiqueVerte.typesDeFleauxCountryImpactantCetteEnergie.Length; i++)
        {
            nbMaxDeCeDevice = (int) (nbMaxDeCeDevice* pays.dicoCountryFleaux[typederessourceEnergetiqueVerte.typesDeFleauxCountryImpactantCetteEnergie[i]]);
        }
    }

    /// <summary>
    /// Returns after the first affordable purchase, so at most one device is added per call. The
    /// int argument is passed by value, so the caller must subtract the cost from its own money.
    /// </summary>
    public bool tryToBuyNewDevice(int moneyDispo)
    {
        int nbDeDevicePossibles = (nbMaxDeCeDevice - nbDeCeDeviceBuilt);
        if (nbDeDevicePossibles > 0)
        {
            for (int i = 0; i < nbDeDevicePossibles; i++)
            {
                if (typederessourceEnergetiqueVerte.costOfOneDevice <= moneyDispo)
                {
                    moneyDispo -= typederessourceEnergetiqueVerte.costOfOneDevice;
                    nbDeCeDeviceBuilt += 1;
                    return true;
                }// else pas d' argent 
                
            }
        }//else nothing possible
        return false;
    }

    public void destroyDevices(int nbDestroyed)
    {
        // When no device is built the call changes nothing. Otherwise the full amount is
        // subtracted.
        if (nbDeCeDeviceBuilt < 1)
        {
          // fallait pas en construire de ce truc
        }else
        {
            nbDeCeDeviceBuilt -= nbDestroyed;
        }
    }
}
