/*
 * Models one fossil-resource deposit of a country, whose yearly output follows a cosine curve. The
 * output rises from 1 to a peak and falls again, and the deposit ends once the output has passed
 * its peak and then either reaches 1 or turns upward. initNouvelleReserve sizes the curve and
 * registers the deposit with WorldClass, and exploiteNouvellesRessources unlocks it. Each turn,
 * getDoseDisponible extracts a dose, credits the country's wealth, subtracts the dose from the
 * reserve and reports it to the resource curve.
 */
using UnityEngine;

public class ReserveClasse {

	public string nomCompletRessource = string.Empty;
    public countryClass paysAssocie;
    public int pourcentageAugmentationEachYear = 1;
    public int reserveActuelleEnBarilsUnlocked;
    public int reserveTotaleDepuisLeDebut;
	public string nomTypeRessourceDeBase;
    public int doseDejaPartie;
	public int doseExtraiteCetteAnnee;
	private int nbMoisEnAction;
	public bool unLockedCouche;
	public float dureeTransition = 24;
	public int profondeurDeCetteReserve;
    public string StringTypeFossile = string.Empty;
	private int deaugmentation;
	/// <summary>
	/// The curve position runs from -3 toward +3, where cos is near -1, 1 and -1, so output starts
	/// low, peaks at 0 and falls.
	/// </summary>
	public float cosinusPositionX = -3;
	private int nbdetoursEnActivite;
	public bool resourceStillThere;

	private int doseDejaPartiePreviousTour;
	private bool pichasbeenseen;

	private float cosinusXPAS;
	private float longueurMagique;
	public float niveauTemporelPompageRessource;

	public void initNouvelleReserve(countryClass paysAssocied, string nomCompletRessource1, int sommeTotaleDePetroleDansCetteReserve, int profondeurDeCetteReserves, string typeFossile1)
	{
		nomCompletRessource = nomCompletRessource1;
        StringTypeFossile = typeFossile1;
		profondeurDeCetteReserve = profondeurDeCetteReserves;

		// The stored total is 1.5 times the given amount, e.g. 1000 gives 1500.
		reserveTotaleDepuisLeDebut = (int)(sommeTotaleDePetroleDansCetteReserve*1.5f);
		paysAssocie = paysAssocied;
		nomTypeRessourceDeBase = typeFossile1;
		WorldClass.instance.updateNbMaxRessourcesThisLevel(nomCompletRessource);
		float diviseurLongueur = 131.57895f;
		// Example: an amount of 1000 gives a length of about 3.8 and a step of about 0.79, so the
		// peak dose is ceil(3.8) = 4.
		longueurMagique = sommeTotaleDePetroleDansCetteReserve/2f/diviseurLongueur;
		cosinusXPAS = 3 / longueurMagique;
	}

    public void exploiteNouvellesRessources()
    {
		resourceStillThere = true;
        unLockedCouche = true;
        reserveActuelleEnBarilsUnlocked = reserveTotaleDepuisLeDebut;
        
    }

	public int getDoseDisponible()
	{
		nbdetoursEnActivite++;

		// Maps the position -3..3 onto 0..1: -3 gives 0, 0 gives 0.5 and 3 gives 1.
		niveauTemporelPompageRessource = 0.5f+((cosinusPositionX/3)/2);

		// The peak counts as seen once the remembered dose exceeds the latest one past the
		// midpoint. Until then the remembered dose follows each new dose.
		if (doseDejaPartiePreviousTour > doseExtraiteCetteAnnee && cosinusPositionX >= 0) 
		{
			if (!pichasbeenseen) 
			{
				pichasbeenseen = true;
			}
		}
		else 
		{
			doseDejaPartiePreviousTour = doseExtraiteCetteAnnee;	
		}


		// This must follow the peak check, which reads the previous dose before it is replaced.
		doseExtraiteCetteAnnee = croissanceGetDose();
        paysAssocie.updateWealthFromResourceSales(doseExtraiteCetteAnnee);

		reserveActuelleEnBarilsUnlocked -= doseExtraiteCetteAnnee;

        doseDejaPartie += doseExtraiteCetteAnnee;

        return doseExtraiteCetteAnnee;
	}
		
	private int croissanceGetDose()
	{
		nbMoisEnAction++;
		// The first call yields 1 without moving along the curve; later calls advance one step
		// each.
		if (doseExtraiteCetteAnnee > 0) 
		{
			pourcentageAugmentationEachYear = 1;
			cosinusPositionX = cosinusPositionX + cosinusXPAS;
			int valeur = (int)Mathf.Ceil ((longueurMagique / 2) * (Mathf.Cos (cosinusPositionX) + 1));

			// After the peak, the deposit ends at a dose of 1 or less, or when the new value would
			// exceed the last one. The reserve is zeroed and WorldClass drops it from its count
			// and curves.
			if (pichasbeenseen && (doseExtraiteCetteAnnee <= 1 || valeur > doseExtraiteCetteAnnee)) 
			{
                reserveActuelleEnBarilsUnlocked = 0;
				valeur = 0;
				resourceStillThere = false;
				WorldClass.instance.updateNbMaxRessourceThisLevelMOINSCA(nomCompletRessource);
			}
			else
			{
				WorldClass.instance.updateCourbeResources(valeur,nomCompletRessource,nomTypeRessourceDeBase);
			}
			doseExtraiteCetteAnnee = valeur;
		} 
		else 
		{
			doseExtraiteCetteAnnee = 1;
			WorldClass.instance.updateCourbeResources(doseExtraiteCetteAnnee,nomCompletRessource,nomTypeRessourceDeBase);
		}
		return doseExtraiteCetteAnnee;
	}
}
