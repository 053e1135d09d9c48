/*
 * Records one discovered resource: its country, type, dose, depth and pumping level. Its name key
 * joins the country, type and depth with no separator, e.g. "X", "oil" and 3 give "Xoil3". The
 * constructor's last argument is stored as the pumping level, and reserveRestante is left at 0.
 */
using UnityEngine;

public class RessourceDecouverteTemporairement {
    public string nomTypeRessourceDeBase;
	public int doseDecouverte;
	public string nomDuPays = string.Empty;
	public int profondeur;
    public bool pictoPlacedOnMap;
    public Color32 uneCouleur;
	public int reserveRestante;
	public float niveauTemporelPompageRessource;
	
	public RessourceDecouverteTemporairement(string nomPayss, string nomTypeRessourceDeBase1,int uneDose,int profondeurr, float uneDoseRestante)
	{
		nomTypeRessourceDeBase = nomTypeRessourceDeBase1;
		doseDecouverte = uneDose;
		profondeur = profondeurr;
		niveauTemporelPompageRessource = uneDoseRestante;
		nomDuPays = nomPayss;
	}

	public string retourneNomUniqueDeLaSource()
	{
		return nomDuPays + nomTypeRessourceDeBase + profondeur;
	}
}
