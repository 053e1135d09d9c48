/*
 * Tracks, for one city colour, its stored points and powered-city count, and compares each newly
 * received value with that count to get how many cities should appear or vanish.
 */
using System.Collections.Generic;
using UnityEngine;

public class VillesDeCouleurs
{
	public int nbDeVillesAlimenteesEnCeMoment;

	public int nbDeVillesApparaissantCetteAnnee;

	public int nbDeVillesDisparaissantCetteAnnee;

	public List<Vector2> listeDesPoints;

	public Color32 uneCouleurDeVille;

	public int valeurrecu;

	public float datereception;

	public VillesDeCouleurs(Color32 couleurinitiale)
	{
		this.uneCouleurDeVille = couleurinitiale;
		this.listeDesPoints = new List<Vector2>();
	}

	/// <summary>
	/// Stores the value and the time it arrived; only the positive difference is kept, e.g. 5
	/// powered and 8 received gives 3 appearing and 0 disappearing.
	/// </summary>
	public void SetEnergieDispoCetteAnneePourCePaysEtCetteCouleur(int unevaleur, countryClass lepays1)
	{
		this.valeurrecu = unevaleur;
		this.datereception = Time.time;
		if (this.nbDeVillesAlimenteesEnCeMoment < unevaleur)
		{
			this.nbDeVillesApparaissantCetteAnnee = unevaleur - this.nbDeVillesAlimenteesEnCeMoment;
			this.nbDeVillesDisparaissantCetteAnnee = 0;
		}
		else if (this.nbDeVillesAlimenteesEnCeMoment > unevaleur)
		{
			this.nbDeVillesDisparaissantCetteAnnee = this.nbDeVillesAlimenteesEnCeMoment - unevaleur;
			this.nbDeVillesApparaissantCetteAnnee = 0;
		}
		else if (this.nbDeVillesAlimenteesEnCeMoment == unevaleur)
		{
			this.nbDeVillesApparaissantCetteAnnee = 0;
			this.nbDeVillesDisparaissantCetteAnnee = 0;
		}
	}

	public void eraseVillesapparaissantdisparaissant()
	{
		this.nbDeVillesApparaissantCetteAnnee = 0;
		this.nbDeVillesDisparaissantCetteAnnee = 0;
	}

	/// <summary>
	/// Each added point raises the powered count by one, so count and list length move together.
	/// </summary>
	public void nouveauPointSAreferenceDansListe(List<Vector2> emplacements)
	{
		for (int i = 0; i < emplacements.Count; i++)
		{
			this.listeDesPoints.Add(emplacements[i]);
			this.nbDeVillesAlimenteesEnCeMoment++;
		}
	}

	/// <summary>
	/// An index outside the list throws before the count is lowered.
	/// </summary>
	public void removePointAreferenceDansListe(int unindex)
	{
		this.listeDesPoints.RemoveAt(unindex);
		this.nbDeVillesAlimenteesEnCeMoment--;
	}
}
