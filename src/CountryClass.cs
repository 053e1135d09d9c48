/*
 * Models one country as a plain object that the game drives through explicit calls.
 * initialiseCePays fills its reserves, hazard ratings and device dictionary, then
 * initiliasePositionVillesDeCePays and initialisePaysRolledObject attach the city coordinates and
 * the map object used for war and blinking. Each year updateWealthCountry turns lit and
 * extinguished cities into a net change for updatewealth, which may roll a war when the country
 * was already in crisis, and in some months lets it buy one device. Wealth combines lit cities
 * with monthly sales revenue, reduced by the temperature penalty, and war state is shared with
 * rollOverCountry, which times the war and calls back into makeappearPenalite.
 */
using UnityEngine;
using System.Collections.Generic;

public class countryClass {

    /// <summary>
    /// Set from the localised name array; also used to find the map object by name and as the
    /// prefix of every reserve name.
    /// </summary>
    public string Name;
    public int numero;
    public int richesseInDollars;
    public int pibInDollars;
    public string[] competencesActionsArray;

    public Vector2[] VillesCentralesCoordinates;
    public Vector2[][] Villes;
    public Color32 CouleurDuPays;
    public bool paysActif;
    public bool paysClignoteBlanc;
    public int pourcentageAugmentation;

    public int gdpReceivedThisMonth;
    public int gdpReceivedThisYear;
    public bool growing = true;
    public int consommationEnergieThisYear = 1;

    public List<ReserveClasse> listeDeReservesDansCePays;
    /// <summary>
    /// Guards Start so that its lazy set-up runs once, whichever initialiser calls it first.
    /// </summary>
    private bool startBool;


    /// <summary>
    /// Created in Start; any method using it, such as initiliasePositionVillesDeCePays, needs Start
    /// to have run first.
    /// </summary>
    public GestionEclairageVillesDuPaysClasse gestionEclairageVillesDuPays;
    public Dictionary<string, DeviceOfCountryScript> DicoDesDevicesPossiblesOfThisCountry;

    /// <summary>
    /// Eight counters, one per technology in the order the name spells out, zeroed in Start.
    /// </summary>
    public int[] nbDeSlotsParTechnos_0Fle_1Eol_2Sea_3Bio_4Phot_5Geo_6Nuc_7Fus;

    public bool EnGuerre;
    private GameObject objectGuerre;
    private GameObject objetRollOver;
    public bool enGlaciation;
    public bool boolPourOrdonnancement;
    public int nbDeVillesEclaireesEnTout;
    public int populationMax;
    public int[] nbVillesParCouleurs;
    public int nbVillesRestantesGrises;
    public int nbVillesMax;
    public bool dejaSuppleant = false;
    public int rank;
    public int souvenirDesVillesBlanchesQuiNontPasPuSeclairer;
    public int souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn;
    public float souvenirDesRevenusGeneres;
    public Dictionary<string, int> dicoCountryFleaux;
    public bool paysPossedeDesCentrales;
    /// <summary>
    /// Written by updateWealthCountry after it calls updatewealth, so the war roll in updatewealth
    /// reads the value from the previous call.
    /// </summary>
    private bool encrise;
    /// <summary>
    /// Lit-city total at the end of the previous updateWealthCountry call; a drop below it sets
    /// encrise.
    /// </summary>
    private int nbvillesanneederniere;

    public bool meilleurRevenuQueLeDernierTour;
    private int doseTotaleRecue;
    public float revenuDesVentesCeMoisCi;
    /// <summary>
    /// Revenue from the latest sale (dose / 25), kept so updatewealth can change the war odds when
    /// there were no sales.
    /// </summary>
    private float sommecemoisci;

    public int countriesDestroyedByHurricaneThisTurn;
    public int countriesDestroyedByAPenaliteThisTurn;

    public int temperature;
    /// <summary>
    /// Fraction of wealth removed by returnWealthCountry, kept current by
    /// recalculPenaliteTemperature.
    /// </summary>
    public float penaliteTemperature;

    private rollOverCountry roller;
    /// <summary>
    /// Grows in makeappearPenalite and is cleared only by remiseAZeroPenaliteWealthDuAuXGuerres.
    /// </summary>
    public float penaliteDeGuerreSurWealth;


    public countryClass()
    {

    }


    /// <summary>
    /// Not a Unity message, since the class is not a MonoBehaviour; initialiseCePays and
    /// nouvelleReserveDansCePays call it so the reserve list, lighting manager and slot counters
    /// exist before use.
    /// </summary>
    void Start()
    {
        if (!startBool)
        {
            listeDeReservesDansCePays = new List<ReserveClasse>();
            startBool = true;
            gestionEclairageVillesDuPays = new GestionEclairageVillesDuPaysClasse(this);
            nbDeSlotsParTechnos_0Fle_1Eol_2Sea_3Bio_4Phot_5Geo_6Nuc_7Fus = new int[8];
            for (int index = 0; index < 8; index++)
            {
                nbDeSlotsParTechnos_0Fle_1Eol_2Sea_3Bio_4Phot_5Geo_6Nuc_7Fus[index] = 0;
            }
        }
    }

    /// <summary>
    /// Lists reserves the player may start to exploit: their technology is discovered, they lie no
    /// deeper than the discovered depth, their layer is still locked and they hold a positive
    /// total. Each hit becomes a new entry carrying the country name, which the caller can hand
    /// back to exploiteNouvellesRessources.
    /// </summary>
    public List<RessourceDecouverteTemporairement> searchNouvellesRessources()
    {
        List<RessourceDecouverteTemporairement> listeARetourner = new List<RessourceDecouverteTemporairement>();
        for (int i = 0; i < listeDeReservesDansCePays.Count; i++)
        {
            if (TypesFossilesScript.ListeTechnos[listeDeReservesDansCePays[i].nomTypeRessourceDeBase].decouvert && listeDeReservesDansCePays[i].profondeurDeCetteReserve <= TypesFossilesScript.ListeTechnos[listeDeReservesDansCePays[i].nomTypeRessourceDeBase].profondeurDecouverte && !listeDeReservesDansCePays[i].unLockedCouche && listeDeReservesDansCePays[i].reserveTotaleDepuisLeDebut > 0)
            {
                listeARetourner.Add(new RessourceDecouverteTemporairement(Name, listeDeReservesDansCePays[i].nomTypeRessourceDeBase, listeDeReservesDansCePays[i].reserveTotaleDepuisLeDebut, listeDeReservesDansCePays[i].profondeurDeCetteReserve, (int)listeDeReservesDansCePays[i].niveauTemporelPompageRessource));
            }
        }
        return listeARetourner;
    }

    /// <summary>
    /// Same discovery and depth test as searchNouvellesRessources, but keeps the unlocked layers
    /// instead and does not check the total, so it returns what is already in production.
    /// </summary>
    public List<RessourceDecouverteTemporairement> listeRessourcesEnCoursDeProduction()
    {
        List<RessourceDecouverteTemporairement> listeARetourner = new List<RessourceDecouverteTemporairement>();
        for (int i = 0; i < listeDeReservesDansCePays.Count; i++)
        {
            if (TypesFossilesScript.ListeTechnos[listeDeReservesDansCePays[i].nomTypeRessourceDeBase].decouvert && listeDeReservesDansCePays[i].profondeurDeCetteReserve <= TypesFossilesScript.ListeTechnos[listeDeReservesDansCePays[i].nomTypeRessourceDeBase].profondeurDecouverte && listeDeReservesDansCePays[i].unLockedCouche)
            {
                listeARetourner.Add(new RessourceDecouverteTemporairement(Name, listeDeReservesDansCePays[i].nomTypeRessourceDeBase, listeDeReservesDansCePays[i].reserveTotaleDepuisLeDebut, listeDeReservesDansCePays[i].profondeurDeCetteReserve, listeDeReservesDansCePays[i].niveauTemporelPompageRessource));
            }
        }
        return listeARetourner;
    }
    /// <summary>
    /// Unlocks the first reserve whose type, total since the start and depth equal the entry's
    /// nomTypeRessourceDeBase, doseDecouverte and profondeur; if none match, nothing changes.
    /// </summary>
    public void exploiteNouvellesRessources(RessourceDecouverteTemporairement uneRessource)
    {
        for (int i = 0; i < listeDeReservesDansCePays.Count; i++)
        {
            if (listeDeReservesDansCePays[i].nomTypeRessourceDeBase == uneRessource.nomTypeRessourceDeBase && listeDeReservesDansCePays[i].reserveTotaleDepuisLeDebut == uneRessource.doseDecouverte && listeDeReservesDansCePays[i].profondeurDeCetteReserve == uneRessource.profondeur)
            {
                listeDeReservesDansCePays[i].exploiteNouvellesRessources();
                break;
            }
        }
    }

    /// <summary>
    /// Creates one reserve per layer with a positive share, up to the competence's levelMax, so
    /// partsParcouches needs at least levelMax entries. Layers are numbered from 1 in the name, so
    /// index 0 gives Name + type + "1".
    /// </summary>
    public void nouvelleReserveDansCePays(string nomTypeRessourceDeBase, int[] partsParcouches)
    {
        Start();
        int taillepallier = InGameMenuScript.instance.dictionaryCompetences[nomTypeRessourceDeBase].levelMax;
        for (int i = 0; i < taillepallier; i++)
        {
            if (partsParcouches[i] > 0)
            {
                string couche = (i + 1).ToString();
                string nomCarré = Name + nomTypeRessourceDeBase + couche;
                ReserveClasse uneNouvelleReserve = new ReserveClasse();
                uneNouvelleReserve.initNouvelleReserve(this, nomCarré, partsParcouches[i], i, nomTypeRessourceDeBase);
                listeDeReservesDansCePays.Add(uneNouvelleReserve);
            }
        }
    }

    /// <summary>
    /// Counts built devices of every type except the one named nucleaire1;
    /// getEnergieDisponibleFromvioletDevices counts that type alone, so together they cover all
    /// built devices.
    /// </summary>
    public int getEnergieDisponibleFromgreenDevices()
    {
        int quantité = 0;
        foreach (KeyValuePair<string, DeviceOfCountryScript> kvp in DicoDesDevicesPossiblesOfThisCountry)
        {
            if (kvp.Value.typederessourceEnergetiqueVerte.nom != "nucleaire1")
            {
                quantité += kvp.Value.nbDeCeDeviceBuilt;
            }
        }
        return quantité;
    }
    public float getEnergieDisponibleFromvioletDevices()
    {
        float quantité = 0;
        foreach (KeyValuePair<string, DeviceOfCountryScript> kvp in DicoDesDevicesPossiblesOfThisCountry)
        {
            if (kvp.Value.typederessourceEnergetiqueVerte.nom == "nucleaire1")
            {
                quantité += kvp.Value.nbDeCeDeviceBuilt;
            }
        }
        return quantité;
    }

    /// <summary>
    /// Adds lit cities to the rounded-up sales revenue, then subtracts the floored temperature
    /// penalty. Example: 100 lit cities and revenue 19.2 give 100 + 20 = 120; with
    /// penaliteTemperature 0.1 the penalty is floor(12) = 12, so 108 is returned.
    /// </summary>
    public float returnWealthCountry()
    {
        float wealthCalculated = nbDeVillesEclaireesEnTout + Mathf.Ceil(revenuDesVentesCeMoisCi);
        float penalite = Mathf.Floor(wealthCalculated * this.penaliteTemperature);
        wealthCalculated -= penalite;
        return wealthCalculated;
    }

    public float returnRevenusFromSales()
    {
        float wealthCalculated = Mathf.Ceil(revenuDesVentesCeMoisCi);
        return wealthCalculated;
    }

    /// <summary>
    /// Converts the dose sold into revenue at one unit per 25 of dose, so 500 gives 20. The new
    /// figure replaces the previous month's revenue after the two are compared, and is also added
    /// to the running total in souvenirDesRevenusGeneres.
    /// </summary>
    public void updateWealthFromResourceSales(float doseVendue)
    {
        sommecemoisci = doseVendue / 25;

        // Equal revenue also counts as better.
        if (sommecemoisci >= revenuDesVentesCeMoisCi)
        {
            meilleurRevenuQueLeDernierTour = true;
        }
        else
        {
            meilleurRevenuQueLeDernierTour = false;
        }

        revenuDesVentesCeMoisCi = sommecemoisci;

        souvenirDesRevenusGeneres += revenuDesVentesCeMoisCi;
    }

    /// <summary>
    /// Applies a net change in lit cities. Non-hurricane losses can start a war and reset
    /// gdpReceivedThisYear, hurricane losses on colour index 1 destroy devices, and every loss is
    /// added to this turn's hurricane or penalty counter.
    /// </summary>
    public void updatewealth(
        bool comingFromeHurrican, 
        int nbPerte, 
        int gain, 
        int indexcouleur)
    {
        nbDeVillesEclaireesEnTout += gain;
        nbDeVillesEclaireesEnTout -= nbPerte;
        if (!comingFromeHurrican && nbPerte > 0)
        {
            // encrise still holds the value from the previous updateWealthCountry call, because
            // that method recomputes it only after calling here.
            if (encrise)
            {
                if (!EnGuerre && GameItselfScript.instance.isthereStillPlaceForPaysEnguerre() && !PrefabPanelSolidarite.paixEnclenched)
                {
                    // War breaks out when the roll exceeds 0.97, a base chance of about 3 percent,
                    // shifted by the adjustments below.
                    float random = Random.Range(0f, 1f);
                    // When paysATraquer is not empty, a country that beats the tracked one in
                    // currently powered cities of colour index 1 (green), or in total lit cities,
                    // gets +0.05 on the roll, or +0.1 if its last sale brought nothing.
                    if (AgenceNotationScript.paysATraquer != string.Empty)
                    {
                        int nbVillesQuiSAllumentCetAnneeCi = gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[1].nbDeVillesAlimenteesEnCeMoment;
                        int nbVillesQuiSAllumentPaysATraquer = AgenceNotationScript.countryclassPaysATested.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[1].nbDeVillesAlimenteesEnCeMoment;
                        int nbTotalDeVillesAllumeesPaysATraquer = AgenceNotationScript.countryclassPaysATested.nbDeVillesEclaireesEnTout;
                        if (nbVillesQuiSAllumentCetAnneeCi > nbVillesQuiSAllumentPaysATraquer || nbDeVillesEclaireesEnTout > nbTotalDeVillesAllumeesPaysATraquer)
                        {
                            if (sommecemoisci != 0)
                            {
                                random += 0.05f;
                            } else
                            {
                                random += 0.1f;
                            }
                        }
                    }
                    // Any sales revenue lowers the roll by 0.015. Example: sales plus beating the
                    // tracked country give +0.05 - 0.015 = +0.035, so a raw roll above 0.935
                    // starts a war.
                    if (sommecemoisci != 0)
                    {
                        random -= 0.015f;
                    }
                    if (random > 0.97f)
                    {
                        GameItselfScript.instance.makeAppearPaysEnGuerre(this);
                    }
                } else
                {
                }
            } else
            {
            }
            // Any non-hurricane loss zeroes this year's received GDP, whether or not a war was
            // rolled.
            gdpReceivedThisYear = 0;
        }
        else if (comingFromeHurrican && indexcouleur == 1 && nbPerte > 0)
        {
            // destroyDevices is called with the full nbPerte for every device type, not spread
            // across the types.
            foreach (KeyValuePair<string, DeviceOfCountryScript> kvp in DicoDesDevicesPossiblesOfThisCountry)
            {
                kvp.Value.destroyDevices(nbPerte);
            }
        }
        if (comingFromeHurrican == true)
        {
            countriesDestroyedByHurricaneThisTurn += nbPerte;
        }
        else
        {
            countriesDestroyedByAPenaliteThisTurn += nbPerte;
        }

    }

    /// <summary>
    /// Turns the year's lit and extinguished counts into a net gain or loss; for example, 7 lit and
    /// 3 extinguished give a gain of 4, and equal counts give neither. After the update, a lit
    /// total below last year's marks the country as in crisis.
    /// </summary>
    public void updateWealthCountry(int nbDeVillesQuiSeSontEclaireesCetteAnnee, int nbDeVillesQuiSeSontEteintesCetteAnnee)
    {
        int gain = 0;
        int perte = 0;
        if (nbDeVillesQuiSeSontEclaireesCetteAnnee > nbDeVillesQuiSeSontEteintesCetteAnnee)
        {
            gain = nbDeVillesQuiSeSontEclaireesCetteAnnee - nbDeVillesQuiSeSontEteintesCetteAnnee;
        }
        else if (nbDeVillesQuiSeSontEclaireesCetteAnnee < nbDeVillesQuiSeSontEteintesCetteAnnee)
        {
            perte = nbDeVillesQuiSeSontEteintesCetteAnnee - nbDeVillesQuiSeSontEclaireesCetteAnnee;
        }
        else if (nbDeVillesQuiSeSontEclaireesCetteAnnee == nbDeVillesQuiSeSontEteintesCetteAnnee) { }

        updatewealth(false, perte, gain, 0);

        if (nbvillesanneederniere > nbDeVillesEclaireesEnTout)
        {
            encrise = true;
        }
        else
        {
            encrise = false;
        }

        nbvillesanneederniere = nbDeVillesEclaireesEnTout;

        // A device may be bought only in months 0, 4 and 9, and only by a country that is neither
        // in crisis nor at war.
        if (DateJeuScript.instance.comptageMois == 0 || DateJeuScript.instance.comptageMois == 4 || DateJeuScript.instance.comptageMois == 9)
        {
            if (!encrise && !EnGuerre)
            {
                marketplace();
            }
        }
    }


    /// <summary>
    /// Uses the lit-city count as this year's budget and offers it to each device type in the
    /// dictionary's enumeration order. It stops after the first successful purchase, so at most one
    /// device is bought per call.
    /// </summary>
    private void marketplace()
    {
        gdpReceivedThisYear = nbDeVillesEclaireesEnTout;

        foreach (KeyValuePair<string, DeviceOfCountryScript> kvp in DicoDesDevicesPossiblesOfThisCountry)
        {
            bool achatReussi = kvp.Value.tryToBuyNewDevice(gdpReceivedThisYear);
            if (achatReussi)
            {
                break;
            }
        }
    }

    public void initiliaseCouleurPays(Color32 CouleurDuPayss)
    {
        CouleurDuPays = CouleurDuPayss;
    }

    /// <summary>
    /// Needs Start to have run, since it passes the coordinates to the lighting manager. When
    /// populationMax equals 989, it becomes 1000 per central city, so 3 coordinates give 3000; the
    /// grey and maximum city counts are then reset to populationMax.
    /// </summary>
    public void initiliasePositionVillesDeCePays(Vector2[] VillesCentralesCoordinatess, int populationMax1)
    {
        if (populationMax == 989)
        {
            if (VillesCentralesCoordinatess != null)
            {
                populationMax = VillesCentralesCoordinatess.Length * 1000;
            }
            else
            {
                Debug.Log(Name + " n'a pas de coordonnées de villes !!!");
            } 
        }
        nbVillesRestantesGrises = populationMax;
        nbVillesMax = populationMax;
        nbVillesParCouleurs = new int[]{ 0,0,0};
        VillesCentralesCoordinates = VillesCentralesCoordinatess;
        gestionEclairageVillesDuPays.updateVillesCentralesCoordinates(VillesCentralesCoordinatess);
        if (VillesCentralesCoordinates != null)
        {
        }
    }

    /// <summary>
    /// Dictionary.Add throws if a device with the same type name is already present, so each
    /// technology can be added only once per country.
    /// </summary>
    public void addDeviceBecauseNewTechnoGreenHasBeenUnlocked(TypeGreenScript typeDeGreenScript)
    {
        DicoDesDevicesPossiblesOfThisCountry.Add(typeDeGreenScript.nom, new DeviceOfCountryScript(typeDeGreenScript, this));
    }

    /// <summary>
    /// The ideal temperature is 5; each degree above costs heatdamage and each degree below costs
    /// colddamage. Example: 8 gives 3 * heatdamage. At exactly 5 there is no penalty.
    /// </summary>
    public void recalculPenaliteTemperature()
    {
        int temperatureIdéale = 5;
        int différenceTempAvecIdeale = temperature - temperatureIdéale;

        if (différenceTempAvecIdeale > 0)
        {
            penaliteTemperature = différenceTempAvecIdeale * WorldClass.instance.heatdamage;
        } else if ( différenceTempAvecIdeale < 0)
        {
            penaliteTemperature = -différenceTempAvecIdeale * WorldClass.instance.colddamage;
        } else
        {
            penaliteTemperature = 0;
        }
    }

    /// <summary>
    /// Must run before the other initialisers, because it creates the device and hazard
    /// dictionaries, calls Start and builds the reserves. Example: populationMaxDuCountry 2.5 gives
    /// populationMax = ceil(100) = 100.
    /// </summary>
    public void initialiseCePays(
        string[] nomDuPays, 
        float populationMaxDuCountry, 
        int rank1, 
        int[] partsParcouches, 
        int[] partsParcouchesOil, 
        int[] partsParcouchesGas, 
        int noteSur4Fleuves, 
        int noteSur4Vent, 
        int noteSur4Soleil, 
        int noteTemperature,
        int[] partsParcouchesUranium)
    {
        temperature = noteTemperature;
        // The penalty is computed from the new temperature at once, so returnWealthCountry is
        // correct from the first turn.
        recalculPenaliteTemperature();
        populationMax = (int)Mathf.Ceil(populationMaxDuCountry * 40f);
        Start();
        DicoDesDevicesPossiblesOfThisCountry = new Dictionary<string, DeviceOfCountryScript>();
        dicoCountryFleaux = new Dictionary<string, int>();
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.surfaceLand, 0);
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.surfaceSea, 0);
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.nbFleuves, noteSur4Fleuves);
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.puissanceduvent, noteSur4Vent);
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.ensoleillement, noteSur4Soleil);
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.geothermie, 0);
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.tropfroid, 0);
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.tropchaud, 0);
        dicoCountryFleaux.Add(FleauxCountryStaticStrings.courantsMarins, 0);
        // Name is set before the reserve loop because each reserve name starts with it.
        Name = nomDuPays[langageGestionScript.identifiantPays];
        rank = rank1;
        // Only the coal, oil, gas and nuclear types present among the competence keys get
        // reserves, each from its own layer array.
        foreach (string noms in InGameMenuScript.instance.dictionaryCompetences.Keys) {
            if (noms == TypeRessourceEnergetique.coalEnergy)
            {
                nouvelleReserveDansCePays(TypeRessourceEnergetique.coalEnergy, partsParcouches);
            }
            if (noms == TypeRessourceEnergetique.oilEnergy)
            {
                nouvelleReserveDansCePays(TypeRessourceEnergetique.oilEnergy, partsParcouchesOil);
            }
            if (noms == TypeRessourceEnergetique.gasEnergy)
            {
                nouvelleReserveDansCePays(TypeRessourceEnergetique.gasEnergy, partsParcouchesGas);
            }
            if (noms == TypeRessourceEnergetique.nuclearEnergy)
            {
                nouvelleReserveDansCePays(TypeRessourceEnergetique.nuclearEnergy, partsParcouchesUranium);
            }
        }
    }

    /// <summary>
    /// Uses the given object, or else the scene object named after the country, and hides it until
    /// a war or blinking shows it. roller is set only when an object was found.
    /// </summary>
    public void initialisePaysRolledObject(GameObject rolledObject)
    {
        if (rolledObject != null)
        {
            objetRollOver = rolledObject;
            objetRollOver.SetActive(false);
        }
        else
        {
            GameObject objetAuNomDuPays = GameObject.Find(Name);
            if (objetAuNomDuPays != null)
            {
                objetRollOver = objetAuNomDuPays;
                objetRollOver.SetActive(false);
            }
            else
            {
                objetRollOver = null;
            }
        }
        if (objetRollOver != null)
        {
            roller = objetRollOver.GetComponent<rollOverCountry>();
        }
    }

    /// <summary>
    /// Returns false and leaves EnGuerre unchanged when the country has no roll-over object.
    /// </summary>
    public bool startGuerre()
    {
        if (objetRollOver != null)
        {
            roller.startGuerre(this);
            EnGuerre = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Ends the war without a penalty, because finGuerreImmediate(true) skips makeappearPenalite.
    /// roller must have been set by initialisePaysRolledObject.
    /// </summary>
    public void finGuerre()
    {
        EnGuerre = false;
        GameItselfScript.instance.paysPlusEnguerre(this);
        roller.finGuerreImmediate(true);
    }

    /// <summary>
    /// Both blinking methods return false and do nothing when there is no roll-over object.
    /// </summary>
    public bool startClignotageBlanc()
    {
        if (objetRollOver != null)
        {
            roller.startClignotageBlanc(this);
            return true;
        }
        return false;
    }
    public bool stopClignotageBlanc()
    {
        if (objetRollOver != null)
        {
            roller.stopClignotageBlanc();
            return true;
        }
        return false;
    }



    /// <summary>
    /// Runs when a war reaches its full length. Each built device type loses the ceiling of a
    /// random value between half and all of its count, so 5 built lose 3 to 5; the clamp keeps the
    /// loss within the count.
    /// </summary>
    public void makeappearPenalite()
    {
        foreach (KeyValuePair<string, DeviceOfCountryScript> kvp in DicoDesDevicesPossiblesOfThisCountry)
        {
            if (kvp.Value.nbDeCeDeviceBuilt > 0)
            {
                int perteDesEnerigies = (int)Mathf.Ceil(Random.Range(kvp.Value.nbDeCeDeviceBuilt / 2f, kvp.Value.nbDeCeDeviceBuilt));
                if (perteDesEnerigies > kvp.Value.nbDeCeDeviceBuilt)
                {
                    perteDesEnerigies = kvp.Value.nbDeCeDeviceBuilt;
                }
                kvp.Value.destroyDevices(perteDesEnerigies);
            }
        }
        // The wealth penalty grows by 10 to 25 percent of the powered white cities (colour index
        // 0), floored, so 40 cities add 4 to 10.
        penaliteDeGuerreSurWealth += Mathf.Floor(gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[0].nbDeVillesAlimenteesEnCeMoment * Random.Range(0.1f, 0.25f));
        GameItselfScript.instance.warJustAchieved(Name);
    }

    public void remiseAZeroPenaliteWealthDuAuXGuerres()
    {
        penaliteDeGuerreSurWealth = 0;
    }
}
