/*
 * Rebuilds the rankings table as parallel text columns, one line per country in
 * dicoCountriesByRank order, with the rank, name, wealth, sales and city counts; zero values are
 * shown as blank cells.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuRankings : MonoBehaviour {

	bool setUpBool;

	public Text colonneDesRanks;
	public Text colonneDesNomsDePays;
	public Text colonneDesWealth;

	public Text colonneDesVentes;
	public Text colonneDesVillesBlanches;
	public Text colonneDesVillesVertes;
	public Text colonneDesVillesViolettes;
	public Text colonneDesVillesMax;



	/// <summary>
	/// Every column is cleared first, because the loop below only appends; without this, each
	/// opening of the menu would add a second copy of the table.
	/// </summary>
	public void remplirColonnes(){
		colonneDesRanks.text=string.Empty;
		colonneDesNomsDePays.text=string.Empty;
		colonneDesWealth.text=string.Empty;

		colonneDesVentes.text=string.Empty;
		colonneDesVillesBlanches.text=string.Empty;
		colonneDesVillesVertes.text=string.Empty;
		colonneDesVillesViolettes.text=string.Empty;
		colonneDesVillesMax.text=string.Empty;

		// Entry j holds the country of rank j+1, the same rank-minus-one indexing
		// AgenceNotationScript uses when it swaps countries.
		for (int j = 0; j < WorldClass.instance.dicoCountriesByRank.Count; j++) {
			int rang = j + 1;
			// A dot is placed before the tracked country's rank number on the same line, so it
			// never adds a row and the columns stay aligned.
			if (AgenceNotationScript.paysATraquer == WorldClass.instance.dicoCountriesByRank [j].Name) {
				colonneDesRanks.text+="●";
			} 
			// Countries at war get their rank and name wrapped in red rich-text tags, which the
			// Text components must have rich text enabled to render.
			if (WorldClass.instance.dicoCountriesByRank [j].EnGuerre) {
				colonneDesRanks.text+="<color=#FF0000FF>"+rang.ToString()+"</color>\n";
			} else {
				colonneDesRanks.text+=rang.ToString()+"\n";
			}

			if (WorldClass.instance.dicoCountriesByRank [j].EnGuerre) {
				colonneDesNomsDePays.text+="<color=#FF0000FF>";
				string nomDuPays = WorldClass.instance.dicoCountriesByRank [j].Name;
				// Names longer than 15 characters are cut to 15 and given "...", so a 20-character
				// name shows as 18 characters.
				if (nomDuPays.Length > 15) {
					nomDuPays = nomDuPays.Remove (15);
					nomDuPays += "...";
				}
				colonneDesNomsDePays.text+=nomDuPays + "</color>\n";
			} else {
				string nomDuPays = WorldClass.instance.dicoCountriesByRank [j].Name;
				if (nomDuPays.Length > 15) {
					nomDuPays = nomDuPays.Remove (15);
					nomDuPays += "...";
				}colonneDesNomsDePays.text+=nomDuPays + "\n";
			}

			colonneDesWealth.text+=retourneString(WorldClass.instance.dicoCountriesByRank [j].returnWealthCountry ())+"\n";
			// An up or down arrow is shown only for positive sales, chosen by whether this turn's
			// income beat the last one.
			if (WorldClass.instance.dicoCountriesByRank [j].returnRevenusFromSales () > 0) {
				if (WorldClass.instance.dicoCountriesByRank [j].meilleurRevenuQueLeDernierTour) {
					colonneDesVentes.text+="▲";
				} else {
					colonneDesVentes.text+="▼";
				}
			} 
			colonneDesVentes.text+=retourneString(WorldClass.instance.dicoCountriesByRank [j].returnRevenusFromSales ())+"\n";

			// Slots 0, 1 and 2 of the city-type list are read as white, green and violet cities,
			// matching these columns.
			colonneDesVillesBlanches.text+=retourneString(WorldClass.instance.dicoCountriesByRank [j].gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur [0].nbDeVillesAlimenteesEnCeMoment)+"\n";
			colonneDesVillesVertes.text+=retourneString(WorldClass.instance.dicoCountriesByRank [j].gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur [1].nbDeVillesAlimenteesEnCeMoment)+"\n";
			colonneDesVillesViolettes.text+=retourneString(WorldClass.instance.dicoCountriesByRank [j].gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur [2].nbDeVillesAlimenteesEnCeMoment)+"\n";
			colonneDesVillesMax.text+=retourneString(WorldClass.instance.dicoCountriesByRank [j].nbVillesMax)+"\n";
		}//for
	}//function

	/// <summary>
	/// Zero and negative values return an empty string, but each caller still appends a newline, so
	/// the blank cell keeps every row in line.
	/// </summary>
	public string retourneString(float unChiffre){
		string texteDuChiffre = string.Empty;
		if (unChiffre>0) {
			texteDuChiffre =	unChiffre.ToString();
		}
		return texteDuChiffre;
	}

}
