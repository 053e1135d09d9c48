/*
 * Tracks one country's lit cities in three colour groups and counts how many were painted and
 * removed. The country creates it in its Start and passes it the coordinates, and yearly energy
 * per colour arrives through updateEnergieTypeDeVille. The yearly table method reads and clears
 * the counts of cities to add or remove, and the painting code reports each placed or removed city
 * back here.
 */
using UnityEngine;
using System.Collections.Generic;

public class GestionEclairageVillesDuPaysClasse {

    public countryClass paysAssocie;
    public Vector2[] VillesCentralesCoordinates;
    public VillesDeCouleurs[] listeDesTroisTypesDeVillesDeCouleur;
    public int nbTotalVillesAllumeesDansCePays;
    public int destructionsParOuragan;
    public int destructionsClassiques;
    public int villesEffectivementPeintes;


    public GestionEclairageVillesDuPaysClasse(countryClass unpays)
    {
        paysAssocie = unpays;
        Color32 blanc = new Color32(255, 255, 255, 255);
        Color32 vert = new Color32(0, 150, 0, 255);
        Color32 violet = new Color32(250, 100, 250, 255);

        // Index order matters to callers: 0 is white, 1 is green and 2 is violet, and countryClass
        // reads indexes 0 and 1 by number.
        listeDesTroisTypesDeVillesDeCouleur = new VillesDeCouleurs[] { new VillesDeCouleurs(blanc), new VillesDeCouleurs(vert), new VillesDeCouleurs(violet) };
    }

    public void updateEnergieTypeDeVille(int unIndexDeCouleur, int uneValeur)
    {
        // Energy updates are ignored until coordinates have been set.
        if (VillesCentralesCoordinates != null)
        {
            listeDesTroisTypesDeVillesDeCouleur[unIndexDeCouleur].SetEnergieDispoCetteAnneePourCePaysEtCetteCouleur(uneValeur, paysAssocie);
        }
    }

    public void updateVillesCentralesCoordinates(Vector2[] VillesCentralesCoordinatess)
    {
        VillesCentralesCoordinates = VillesCentralesCoordinatess;
    }

    //Pour chacune des couleurs ci-dessous, on va chercher sa quantité fixe de villes qui a apprait rait cette année
    public int[][] returnTableau_TableauIndexCouleur_NbDeVilleAAPparaitreOUDisparaitre_0OU1Apparition()
    {
        // Each colour gets [count, 0] for cities appearing or [count, 1] for cities disappearing.
        // Appearing wins if both are set, and with no coordinates or no change the pair stays [0,
        // 0]. The yearly counts are erased in every case, so a second call in the same year
        // returns zeros.
        int[][] tableauAretourner = new int[listeDesTroisTypesDeVillesDeCouleur.Length][];
        for (int i = 0; i < listeDesTroisTypesDeVillesDeCouleur.Length; i++)
        {
            tableauAretourner[i] = new int[2];
            if (VillesCentralesCoordinates != null)
            {
                if (listeDesTroisTypesDeVillesDeCouleur[i].nbDeVillesApparaissantCetteAnnee > 0)
                {
                    tableauAretourner[i][0] = listeDesTroisTypesDeVillesDeCouleur[i].nbDeVillesApparaissantCetteAnnee;
                    tableauAretourner[i][1] = 0;
                }
                else if (listeDesTroisTypesDeVillesDeCouleur[i].nbDeVillesDisparaissantCetteAnnee > 0)
                {
                    tableauAretourner[i][0] = listeDesTroisTypesDeVillesDeCouleur[i].nbDeVillesDisparaissantCetteAnnee;
                    tableauAretourner[i][1] = 1;
                }
            }
            listeDesTroisTypesDeVillesDeCouleur[i].eraseVillesapparaissantdisparaissant();
        }
        return tableauAretourner;
    }

    public void updateVillesEffectivementPeintesPourCeTypeDeCouleur(int unIndexCouleur, List<Vector2> listeDeVillesNouvellementPlacees)
    {
        listeDesTroisTypesDeVillesDeCouleur[unIndexCouleur].nouveauPointSAreferenceDansListe(listeDeVillesNouvellementPlacees);
        // Both totals grow by the number of newly placed points; a later removal lowers only
        // nbTotalVillesAllumeesDansCePays.
        nbTotalVillesAllumeesDansCePays = nbTotalVillesAllumeesDansCePays + listeDeVillesNouvellementPlacees.Count;
        villesEffectivementPeintes = villesEffectivementPeintes + listeDeVillesNouvellementPlacees.Count;
    }

    public void updateVillesEffectivementDisparuesPourCeTypeDeCouleur(int unIndexCouleur, int indexdanstableau, bool viaCalamiteUnParUn)
    {
        listeDesTroisTypesDeVillesDeCouleur[unIndexCouleur].removePointAreferenceDansListe(indexdanstableau);
        nbTotalVillesAllumeesDansCePays--;
        // Cities removed one at a time by a calamity count as hurricane destructions; all others
        // count as classic ones.
        if (viaCalamiteUnParUn)
        {
            destructionsParOuragan++;
        }
        else
        {
            destructionsClassiques++;
        }
    }
    public int ToutesEnergiesReadyLaunchPeintureOnMap()
    {
        return PeindreSurMAP_Script.instance.nouvellesVillesApparaissent(paysAssocie);
    }
}
