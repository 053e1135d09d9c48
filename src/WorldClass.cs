/*
 * Holds world-level state: fossil-fuel consumption and the temperature it drives, world GDP passed
 * on to the points system, the countries ordered by rank, and the active resource deposits.
 * Deposits are added and removed through calls from ReserveClasse. When the last deposit runs dry,
 * easyVictory is set. Curve updates are passed on to WMG_CourbeResources, and the object is a
 * singleton found on demand.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorldClass : MonoBehaviour {

	public float coalConsumption;
	public float totalCoalCOnsumptionSinceBeginning;
	public float intensiteEnergetiqueCoal;
	public float potentialitePolluanteCoil = 50000;

	public float oilConsumption;
	public float totalOilCOnsumptionSinceBeginning;
	public float intensiteEnergetiqueOil;

	public float gasConsumption;
	public float totalGasCOnsumptionSinceBeginning;
	public float intensiteEnergetiqueGas;

	public float intensiteEnergetiqueNucleaire;

	public float worldGDP;
	public float worldGDPRecalculEnCours;

	public canvasVictoryOrDefeatScreenScript panelEndGameScript;
	public GameObject panelEndGame;
	public WMG_CourbeResources wmg_courbeScript;
	public int nbMaxRessourceThisLevel;
	private int nbPaysEnGuerre;
	public string stringdesressources = string.Empty;
	/// <summary>
	/// Names of active deposits in registration order; stringdesressources shows them as numbered
	/// text.
	/// </summary>
	private List<string> ressourcesDispoList;
	public Dictionary<int,countryClass> dicoCountriesByRank;
	private bool easyVictory;
	public countryClass[] tousLesPays;
	public float temperatureFloat;
	public float temperature;
	public Text temperatureGameoBjTexte;
	public GameObject CompteurEnergieHeader;
	private compteurEnergieHeader compteurEnergieHeaderScript;
	private static WorldClass _instance;
	public float heatdamage=0.05f;
    public float colddamage=0.05f;

	public static WorldClass instance{
		get{ 
			if(_instance == null)
			{
				_instance = FindObjectOfType<WorldClass> ();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	void Awake()
	{
		// Created before the singleton check, so even a copy about to be destroyed has a list.
		ressourcesDispoList = new List<string>();
		if (_instance == null)
		{
			_instance = this;
		}
		else
		{
			if (this != _instance)
			{
				Destroy (gameObject);
			}
		}
	}

    /// <summary>
    /// Each call halves the cold damage (0.05, then 0.025 and so on) and makes each country
    /// recompute its temperature penalty.
    /// </summary>
    public void updatedamagesCold()
    {
        colddamage=colddamage/2;
        for (int i = 0; i < tousLesPays.Length; i++)
        {
            tousLesPays[i].recalculPenaliteTemperature();
        }
    }

    /// <summary>
    /// Expects exactly two extra entries with the excluded names, and the other countries ranked 1
    /// to n-2. Slot i takes the country whose rank is i+1, e.g. 12 entries give 10 slots with rank
    /// 1 at index 0. A rank that no country holds leaves its slot null, and for a shared rank the
    /// first match wins.
    /// </summary>
    public countryClass[] setTableauTousLesPays(countryClass[] tousLesPayss)
	{
        dicoCountriesByRank = new Dictionary<int, countryClass>();
        int nbPays = (tousLesPayss.Length -2);
		tousLesPays = new countryClass[nbPays];

		for (int i = 0; i < nbPays; i++) 
		{
			for (int k = 0; k < tousLesPayss.Length; k++) 
			{
				if(tousLesPayss [k].Name != "Neverland" && tousLesPayss [k].Name != "Mysterious Island")
				{
					if (tousLesPayss [k].rank - 1 == i) 
					{
						tousLesPays [i] = tousLesPayss [k];
						dicoCountriesByRank.Add(i,tousLesPays [i]);
						break;
					}
				}
			}
		}
        return tousLesPays;
	}
		
	public void updateNbMaxRessourcesThisLevel(string ressourceDispo)
	{
		nbMaxRessourceThisLevel++;
		ressourcesDispoList.Add (ressourceDispo);
		// After two registrations the text reads "1 A - 2 B - ".
		stringdesressources = stringdesressources + ressourcesDispoList.Count + " "+ ressourceDispo+" - ";
	}

	/// <summary>
	/// Rebuilds the text from scratch and removes every entry with this name. Stepping i back after
	/// RemoveAt keeps the next entry from being skipped, and numbering follows positions after
	/// removal.
	/// </summary>
	public void updateNbMaxRessourceThisLevelMOINSCA(string nomCompletRessourceQuiVientDeTarir)
	{
		nbMaxRessourceThisLevel--;

		stringdesressources = string.Empty;
		for (int i = 0; i < ressourcesDispoList.Count; i++) 
		{
			if(ressourcesDispoList[i] == nomCompletRessourceQuiVientDeTarir)
			{
				ressourcesDispoList.RemoveAt(i);
				i--;
			}
			else
			{
				int iincrement = i + 1;
				stringdesressources = stringdesressources + iincrement.ToString() + " "+ ressourcesDispoList[i]+" ***** ";
			}
		}
		wmg_courbeScript.destroyReferenceNomCourbe (nomCompletRessourceQuiVientDeTarir);
		if (nbMaxRessourceThisLevel <= 0) 
		{
			if (!easyVictory) 
			{
				easyVictory = true;
			}
		} 
	}

	public void updateCourbeResources(int dose, string nomcompletresource, string typeEnergie)
	{
		

		wmg_courbeScript.updateDatasCourbe (dose,nomcompletresource,typeEnergie);
	}

	public void coalConsumptionReinit()
	{
		coalConsumption = 0;
		oilConsumption = 0;
		gasConsumption = 0;
	}

	public void coalConsumptionCalculFini(float uneValeur, float uneValeurOil, float uneValeurGas)
	{
		totalCoalCOnsumptionSinceBeginning = totalCoalCOnsumptionSinceBeginning + uneValeur;
		totalOilCOnsumptionSinceBeginning = totalOilCOnsumptionSinceBeginning + uneValeurOil;
		totalGasCOnsumptionSinceBeginning = totalGasCOnsumptionSinceBeginning + uneValeurGas;
		// Example: coal 50000, oil 25000 and gas 100000 with the default coal factor add 1 + 0.5 +
		// 1 = 2.5 degrees.
		temperatureFloat = temperatureFloat+(uneValeur / potentialitePolluanteCoil + uneValeurOil / 50000 + uneValeurGas / 100000);
        
		// Truncates to two decimals: 1.237 becomes 123, so the whole part is 1.23 and the decimals
		// become "0.23".
		int gestionDesDecimales = (int)(temperatureFloat * 100);
		float roundingToChangeToRightDigits = gestionDesDecimales;
		float tempTosend = roundingToChangeToRightDigits/100;
		string temperatureString = ((gestionDesDecimales % 100) / 100f).ToString();
        // The whole part is shown first, then the decimals of "0.23": 1.23 shows +1.23, 12.2 pads
        // to +12.20, and 1 shows +1.00.
        string temperatureStringPlus = "+"+(int)tempTosend;

		// A length under 2 means "0"; under 4 means a single decimal such as "0.2", which is
		// padded. Otherwise the string has two decimals. The leading zero is dropped in each case.
		if(temperatureString.Length < 2)
		{
			temperatureString = ".00";
		}
		else if(temperatureString.Length < 4)
		{
			temperatureString = temperatureString.Remove(0,1);
			temperatureString = temperatureString +"0";
		}
		else
		{
			temperatureString = temperatureString.Remove(0,1);
		}
		temperatureGameoBjTexte.text = temperatureStringPlus + temperatureString;

	}

	public void worldGDPReinit()
	{
		worldGDPRecalculEnCours = 0;
	}

	/// <summary>
	/// World GDP is set to the count of lit cities and passed on, where only the year's maximum is
	/// kept.
	/// </summary>
	public void worldGDPCalculFini(int nbTotalVillesAllumees, int nbvillesFossilesAllumees)
	{
		worldGDP = nbTotalVillesAllumees;
		PointsPlayerGestion.instance.updateTotalGDPWorldAnneePourCalculPoints (worldGDP);
	}
}
