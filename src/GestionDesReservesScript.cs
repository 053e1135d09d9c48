/*
 * Runs one pass of the energy simulation. It walks the countries in rank order, adds the available
 * dose of each remaining reserve to world totals by type, and gives each country a wealth-weighted
 * share of the weighted fossil pool to light its cities. Shares are handed out inside the same
 * loop that rebuilds the totals, so each share comes from the pool computed at the end of the
 * previous call, and the first full pass only gathers totals. After the loop it weights the totals
 * by energy intensity, opens one-time crisis and objective panels depending on the level, and
 * reports consumption and GDP before the win check.
 */
using UnityEngine.UI;
using UnityEngine;

public class GestionDesReservesScript : MonoBehaviour {

private bool augmentationReservesEnCours;

public int ratioFossilesToEnergy = 10;

public float reservesFossilesRestantes;
public float reservesFossilesRestantesDepuisLeDebut;

float reservesFossilesDisponiblesCetteAnnee;

/// <summary>
/// Coal, oil and gas doses weighted by their intensities. It is rebuilt at the end of each pass,
/// and every country's share draws it down during the next pass, so countries lower in the ranking
/// split what higher ones left.
/// </summary>
float reservesFOSSILESDisponiblesCetteAnneeWORLDXIntensitesARepartir;
/// <summary>
/// Nuclear doses weighted by intensity; each country with plants receives a tenth of it, and this
/// total is not drawn down.
/// </summary>
float reservesNUCLEAIREDisponiblesCetteAnneeWORLDXIntensitesARepartir;

float reservesCOALDisponiblesCetteAnneeWORLD;
float reservesOILDisponiblesCetteAnneeWORLD;
float reservesGASDisponiblesCetteAnneeWORLD;
float reservesNUCLEAIREDisponiblesCetteAnneeWORLD;

float reservesGreenDispoCetteAnnee;
float reservesVioletDispoCetteAnnee;

public float dureeRefraichissement = 1f;
/// <summary>
/// Stays true until one full pass over the ranking has been counted; sharing is skipped until then
/// because no pool has been computed yet.
/// </summary>
bool premierTour = true;
/// <summary>
/// Keeps the crisis panel to one appearance per game object; panel 8 below uses the same pattern.
/// </summary>
bool boolapparitionMessageCrise = true;
bool boolapparitionMessagePremiereVilleVerte = true;
bool croissanceOuStagnation = true;

public bool SituationAlerte;

public GameObject gameItself;

public bool updatingNiveauReservePauseConsommation;
public GameObject panelDuBas;

 int rankActuel = 1;
 public GameObject courbe;
 public rankingGestionScript RankingsGestionScript;
 public WMG_CourbeResources wmg_courbeScript;
 int actuelIndexDePortoRico;
 
	// Use this for initialization
	void Start () {
		
	}
	
/// <summary>
/// Resets the world totals, then rebuilds them while sharing out the pool left by the previous
/// call; the order of sharing, tallying and recomputing matters.
/// </summary>
public void activeConsommationReservesFossiles () 
{	

	reservesFossilesRestantes = 0;
	reservesFossilesRestantesDepuisLeDebut = 0;
	
	reservesFossilesDisponiblesCetteAnnee = 0;
	
	reservesNUCLEAIREDisponiblesCetteAnneeWORLD = 0;
	reservesCOALDisponiblesCetteAnneeWORLD = 0;
	reservesOILDisponiblesCetteAnneeWORLD = 0;
	reservesGASDisponiblesCetteAnneeWORLD = 0;
	WorldClass.instance.coalConsumptionReinit();
	WorldClass.instance.worldGDPReinit();
	bool bolLaisseVoirCourbe = false;	
	// Sharing reads countries by this index, so resetting it makes each pass start again from the
	// top rank.
	indexDuPaysTested = 0;
	
	string precedentRankEtapeChecking=string.Empty;
	for (int iRank=0; iRank<WorldClass.instance.dicoCountriesByRank.Count; iRank++) 
	{
		AgenceNotationScript.testifCountryAisWealthierThanCountryBUnderneath(WorldClass.instance.dicoCountriesByRank[iRank]);
		countryClass actualTimeCountry = WorldClass.instance.dicoCountriesByRank[iRank];
		// When this rank's entry has the same name as the country handled just before, the entry
		// one position up is used instead.
		if(precedentRankEtapeChecking == actualTimeCountry.Name)
		{
			actualTimeCountry = WorldClass.instance.dicoCountriesByRank[iRank-1];
		}
		

		precedentRankEtapeChecking = actualTimeCountry.Name;
		// Runs before this country's reserves are tallied, so the share is taken from the previous
		// pass's pool and not from this pass's partial sums.
		if(premierTour == false)
		{
			
		shareFossileDispoBetweenCountriesAlongTheirWealth(actualTimeCountry);
		}
		// Counts countries across calls; reaching the ranking size marks the end of the first full
		// pass, which enables sharing, and the reset keeps the count bounded.
		compteurpaysPourDeterminerQuandPeutCommencerPremierTour = compteurpaysPourDeterminerQuandPeutCommencerPremierTour + 1;
				if(compteurpaysPourDeterminerQuandPeutCommencerPremierTour >= WorldClass.instance.dicoCountriesByRank.Count)
				{premierTour = false;
					compteurpaysPourDeterminerQuandPeutCommencerPremierTour = 0;}
				
				
		for(int iReserve = 0; iReserve < actualTimeCountry.listeDeReservesDansCePays.Count;iReserve++)
		{	
			
			// Exhausted reserves add nothing and do not make the curve visible.
			if(actualTimeCountry.listeDeReservesDansCePays[iReserve].resourceStillThere)
			{
			int dose = actualTimeCountry.listeDeReservesDansCePays[iReserve].getDoseDisponible();
			
			if(actualTimeCountry.listeDeReservesDansCePays[iReserve].nomTypeRessourceDeBase == TypeRessourceEnergetique.nuclearEnergy)
			{
				reservesNUCLEAIREDisponiblesCetteAnneeWORLD += dose;
				bolLaisseVoirCourbe = true;
			}
			else if(actualTimeCountry.listeDeReservesDansCePays[iReserve].nomTypeRessourceDeBase == TypeRessourceEnergetique.oilEnergy)
			{	
				reservesOILDisponiblesCetteAnneeWORLD += dose;
				bolLaisseVoirCourbe = true;
			}
			else if(actualTimeCountry.listeDeReservesDansCePays[iReserve].nomTypeRessourceDeBase == TypeRessourceEnergetique.gasEnergy)
			{
				reservesGASDisponiblesCetteAnneeWORLD += dose;
				bolLaisseVoirCourbe = true;
			}
			else
			{	
				reservesCOALDisponiblesCetteAnneeWORLD += dose;
				bolLaisseVoirCourbe = true;
			}

			// This total also includes nuclear doses.
			reservesFossilesDisponiblesCetteAnnee += dose;
			}

		
		}

	}
		if(bolLaisseVoirCourbe)
			{
			wmg_courbeScript.updateCourbeUpTo60Months();
			}
			
		


		// Example: coal 100 × intensity 2, plus oil 50 × intensity 3, plus no gas, gives a fossil
		// pool of 350.
		reservesNUCLEAIREDisponiblesCetteAnneeWORLDXIntensitesARepartir = reservesNUCLEAIREDisponiblesCetteAnneeWORLD * WorldClass.instance.intensiteEnergetiqueNucleaire;
		reservesFOSSILESDisponiblesCetteAnneeWORLDXIntensitesARepartir = reservesCOALDisponiblesCetteAnneeWORLD * WorldClass.instance.intensiteEnergetiqueCoal
																		+ (reservesOILDisponiblesCetteAnneeWORLD * WorldClass.instance.intensiteEnergetiqueOil) + (reservesGASDisponiblesCetteAnneeWORLD * WorldClass.instance.intensiteEnergetiqueGas);
		if(difficultyScreenScript.levelChoisi == 0)
		{
		// Crisis means the pool shrank since the previous pass, for example 500 then 480. The
		// stored value starts at 0, so the first pass cannot trigger it unless the pool is
		// negative.
		if(remembertheDoseDispo > reservesFOSSILESDisponiblesCetteAnneeWORLDXIntensitesARepartir && boolapparitionMessageCrise == true)
		{
			PanelInfosScript.instance.openPanel(GameItselfScript.instance.canvasPageGame,7,false,string.Empty,false);	
			DateJeuScript.instance.showBullePause();
			boolapparitionMessageCrise = false;
		}
		// Index 1 is the slot that sharing fills from green devices; the panel opens the first
		// time that slot has any lit city.
		if(PeindreSurMAP_Script.instance.nbTotalVillesAllumeesParCouleur[1] > 0 && boolapparitionMessagePremiereVilleVerte == true)
		{			
			PanelInfosScript.instance.openPanel(GameItselfScript.instance.canvasPageGame,8,true,string.Empty,false);	
		boolapparitionMessagePremiereVilleVerte = false;
		}
		// Opens once, when lit green cities reach the level's required count; the game object is
		// also told that the objective was reached.
		if(apparitionpanel_FirstObjectifReached == false && PeindreSurMAP_Script.instance.nbTotalVillesAllumeesParCouleur[1] >= uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi))
		{
		
			PanelInfosScript.instance.openPanel(GameItselfScript.instance.canvasPageGame,9,true,string.Empty,false);
			apparitionpanel_FirstObjectifReached = true;
			GameItselfScript.instance.FirstObjectifReached = true;
		}
		}
		
		
		
		// Level 1 runs the same objective check, but its crisis panel is 106 and it shows no pause
		// bubble.
		if(difficultyScreenScript.levelChoisi == 1)
		{
		
		if(apparitionpanel_FirstObjectifReached == false && PeindreSurMAP_Script.instance.nbTotalVillesAllumeesParCouleur[1] >= uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi))
		{
		
			PanelInfosScript.instance.openPanel(GameItselfScript.instance.canvasPageGame,9,true,string.Empty,false);
			apparitionpanel_FirstObjectifReached = true;
			GameItselfScript.instance.FirstObjectifReached = true;
		}
		
if(remembertheDoseDispo > reservesFOSSILESDisponiblesCetteAnneeWORLDXIntensitesARepartir && boolapparitionMessageCrise == true)
		{
			PanelInfosScript.instance.openPanel(GameItselfScript.instance.canvasPageGame,106,false,string.Empty,false);	
			boolapparitionMessageCrise = false;
		}
		}


// Stored before any share draws the pool down, so the next pass compares full pool against full
// pool.
remembertheDoseDispo = reservesFOSSILESDisponiblesCetteAnneeWORLDXIntensitesARepartir;


// Reports the unweighted doses, not the intensity-weighted pool.
WorldClass.instance.coalConsumptionCalculFini(reservesCOALDisponiblesCetteAnneeWORLD,
													reservesOILDisponiblesCetteAnneeWORLD,
													reservesGASDisponiblesCetteAnneeWORLD);

WorldClass.instance.worldGDPCalculFini(PeindreSurMAP_Script.instance.nbTotalDeVillesActuellementAllumees,
											PeindreSurMAP_Script.instance.nbTotalVillesAllumeesParCouleur[0]);

		PeindreSurMAP_Script.instance.checkIfJoueurAGagned();

rankActuel = 1;


}
/// <summary>
/// Counts countries across calls until the first full pass ends.
/// </summary>
int compteurpaysPourDeterminerQuandPeutCommencerPremierTour;
public bool endgame;
/// <summary>
/// Rank position of the next country to receive a share; it advances once per call.
/// </summary>
int indexDuPaysTested;
bool apparitionpanel_FirstObjectifReached;
float remembertheDoseDispo;


/// <summary>
/// Turns a country's slice of the pool into a number of lit cities for each slot, repaints them,
/// and removes what was actually used from the world pool.
/// </summary>
public void shareFossileDispoBetweenCountriesAlongTheirWealth(countryClass premierPaysPuissant)
{
	countryClass consideredPays = WorldClass.instance.dicoCountriesByRank[indexDuPaysTested];
	indexDuPaysTested++;
	float allNumberRanks = 5f;


		// Higher-ranked countries get a larger weight. With 4 ranks, rank 1 gives 5 × 3 = 15 and
		// rank 3 gives 5 × 1 = 5.
		float coefficientDeWealth = (allNumberRanks * (AgenceNotationScript.nbDeRanks - consideredPays.rank));
		


		// Caps the fossil allotment: the cities currently powered in slots 0 and 2.
		int consultedCountryNbVillesBalnches = consideredPays.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[0].nbDeVillesAlimenteesEnCeMoment
																+ consideredPays.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[2].nbDeVillesAlimenteesEnCeMoment;
		// Example: pool 1000 × weight 15 / 50 parts = 300.
		float reservesFOSSILESRepoActuellesXIntensitesaRepartirXcoefficientPuissance =  ((reservesFOSSILESDisponiblesCetteAnneeWORLDXIntensitesARepartir *coefficientDeWealth)
																													/AgenceNotationScript.returnNbParts());
		
		
		
		float intensiteNucleaireConsideredCountry = 0;
		if(consideredPays.paysPossedeDesCentrales == true)
		{
			intensiteNucleaireConsideredCountry = reservesNUCLEAIREDisponiblesCetteAnneeWORLDXIntensitesARepartir /10;
		}

		// The share is floored, then reduced by the war penalty and kept at zero or above. The
		// penalty is cleared right after, so it is applied once.
		float reserveFossileCetteAPrix1And2OrWhatEver = Mathf.Floor(reservesFOSSILESRepoActuellesXIntensitesaRepartirXcoefficientPuissance);
		if(reserveFossileCetteAPrix1And2OrWhatEver > consideredPays.penaliteDeGuerreSurWealth)
		{
			reserveFossileCetteAPrix1And2OrWhatEver -= consideredPays.penaliteDeGuerreSurWealth;
		}
		else
		{
			reserveFossileCetteAPrix1And2OrWhatEver = 0;
		}
		consideredPays.remiseAZeroPenaliteWealthDuAuXGuerres();


		float transitionEntreReserveAtribueEtChanceDeBaser1ou2 = reserveFossileCetteAPrix1And2OrWhatEver;
		// Example with cap 10: share 12.4 floors to 12, which is over 10. The ceiling of 12.4 − 10
		// is 3, clamped to 1, so 11 is allotted. The overshoot uses the share before the penalty.
		if((int)transitionEntreReserveAtribueEtChanceDeBaser1ou2 > consultedCountryNbVillesBalnches)
		{	
	
			
			transitionEntreReserveAtribueEtChanceDeBaser1ou2 = consultedCountryNbVillesBalnches;
			float leFloutillageDueAlareserve = 0;
			leFloutillageDueAlareserve = Mathf.Ceil(reservesFOSSILESRepoActuellesXIntensitesaRepartirXcoefficientPuissance - consultedCountryNbVillesBalnches);
			
			if(leFloutillageDueAlareserve < 0)
			{
				leFloutillageDueAlareserve = 0;
			}
			if(leFloutillageDueAlareserve > 1)
			{
				leFloutillageDueAlareserve = 1;
			}
			transitionEntreReserveAtribueEtChanceDeBaser1ou2 += leFloutillageDueAlareserve;
		}
		else
		{
		}
		if(intensiteNucleaireConsideredCountry > 0)
		{
			// Nuclear supply lowers the fossil allotment, never below zero.
			transitionEntreReserveAtribueEtChanceDeBaser1ou2 -= intensiteNucleaireConsideredCountry;
			if(transitionEntreReserveAtribueEtChanceDeBaser1ou2 < 0)
			{
				transitionEntreReserveAtribueEtChanceDeBaser1ou2 = 0;
			}
		}

		
		consideredPays.gestionEclairageVillesDuPays.updateEnergieTypeDeVille(0,(int)transitionEntreReserveAtribueEtChanceDeBaser1ou2);
	
		int lesVillesVertesQuiTak = consideredPays.getEnergieDisponibleFromgreenDevices();
		consideredPays.gestionEclairageVillesDuPays.updateEnergieTypeDeVille(1,lesVillesVertesQuiTak);

		// Slot 0 gets the fossil allotment, slot 1 the green devices and slot 2 the floored
		// nuclear amount; painting then runs on all three.
		consideredPays.gestionEclairageVillesDuPays.updateEnergieTypeDeVille(2,(int)Mathf.Floor(intensiteNucleaireConsideredCountry));

		

		int nbVillesBlanchesSansPlace = consideredPays.gestionEclairageVillesDuPays.ToutesEnergiesReadyLaunchPeintureOnMap();
		consideredPays.souvenirDesVillesBlanchesQuiNontPasPuSeclairer += nbVillesBlanchesSansPlace;
		consideredPays.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn += nbVillesBlanchesSansPlace;
		// White cities with no room to light are recorded and taken out of the allotment, so the
		// pool is charged only for what was used.
		transitionEntreReserveAtribueEtChanceDeBaser1ou2 -= (nbVillesBlanchesSansPlace);
		reservesFOSSILESDisponiblesCetteAnneeWORLDXIntensitesARepartir -= transitionEntreReserveAtribueEtChanceDeBaser1ou2;
}
}
