using UnityEngine;

/// <summary>
/// Static state for the wealth ranking: the tracked country and the counters used by the rank
/// tests.
/// </summary>
public class AgenceNotationScript : MonoBehaviour {
    public static countryClass countryclassPaysATested;
    public static int nbDeParts = 0;

    #region notation des pays
    /// On test le pays qu'on veut notez --> on le compare a celui juste en dessous dans le classement
    //plus un pays est riche plus il apparait en haut
    //si le pays était pauvre et qu'il devient plus riche, il prend la place de celui d'au dessus
    public static string nompaystested = string.Empty;
    public static string nompaystesteddessous = "rien";
    public static string nompaysOuALieuLanomalie = "rien";
    public static bool classementRemisAZero = true;
    public static string paysATraquer = "rien";
    public static int nbDeRanks = 1;

    /// <summary>
    /// Sets the tracked country directly. The level-based lookup that the first rank test does is
    /// bypassed.
    /// </summary>
    public static void forceChangePaysATraquer(countryClass unpetitpays) {
        countryclassPaysATested = unpetitpays;
        paysATraquer = unpetitpays.Name;
    }

    /// <summary>
    /// Compares a country with the one ranked just below it. If the lower one is wealthier, they
    /// swap slots and ranks. Ranks are 1-based, and dicoCountriesByRank[rank-1] must hold the
    /// country itself.
    /// </summary>
    public static void testifCountryAisWealthierThanCountryBUnderneath(countryClass paysATested) {

        //premier tour pour trouver le pays chouchou
        if (paysATraquer == "rien") {
            paysATraquer = uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi);
            for (int i = 0; i < WorldClass.instance.tousLesPays.Length; i++) {
                if (paysATraquer == WorldClass.instance.tousLesPays[i].Name) {
                    countryclassPaysATested = WorldClass.instance.tousLesPays[i];
                }
            }
        }
        nompaystested = paysATested.Name;
        nompaystesteddessous = "rien";//si on garde "rien" c'est que il n'y a plus de pays a tester au dessous

        // Saved before the swap, because rank changes further down.
        int saSauveRankA = paysATested.rank - 1;//le rank -1 permet de se servir des classements basés sur les index du dico Unity =)

        //si le pays teste a en dessous de lui un autre pays a tester
        if (paysATested.rank < WorldClass.instance.dicoCountriesByRank.Count) {
            nompaystesteddessous = WorldClass.instance.dicoCountriesByRank[paysATested.rank].Name;
            countryClass paysATesteddessous = WorldClass.instance.dicoCountriesByRank[paysATested.rank];

            //si celui d'en dessous dans le classement devient plus riche que le pays testé
            if (paysATested.returnWealthCountry() < paysATesteddessous.returnWealthCountry()) {

                if (paysATraquer != string.Empty) {

                    //on commence ici une suite de compairaison pour determiner de chosir l'evenement a caller chez le joueur en fonction 
                    //des exacts criteres qui ce passe au moment ou il change de rank
                    string achoisirsurcarte = string.Empty;

                    // News is made only when the tracked country is one of the pair.
                    if (paysATested.Name == paysATraquer || paysATesteddessous.Name == paysATraquer) {
                        // Each later check replaces the chosen reason when its gap beats
                        // difference, so the last match wins.
                        if (paysATested.Name == paysATraquer) {
                            //on regarde si le revenu du pays testé est plus bas que celui d'en dessous si oui on l'affiche c'est le top changement 
                            float difference = 0;
                            // The sales gap comes first. Revenues of 10 against 25 give difference
                            // 15.
                            if (paysATested.revenuDesVentesCeMoisCi < paysATesteddessous.revenuDesVentesCeMoisCi) {
                                if (langageGestionScript.langage == "French") {
                                    achoisirsurcarte = ("▼\nDoublé par un producteur");
                                } else {
                                    achoisirsurcarte = ("▼\nOvertaken by a producer");
                                }
                                difference = paysATesteddessous.revenuDesVentesCeMoisCi - paysATested.revenuDesVentesCeMoisCi;
                            }

                            // If the lit-city gap is larger, the sales reason is dropped and
                            // difference restarts at 0 before the other causes are checked.
                            if (difference < paysATesteddessous.nbDeVillesEclaireesEnTout - paysATested.nbDeVillesEclaireesEnTout) {
                                difference = 0;
                                if (paysATested.countriesDestroyedByHurricaneThisTurn > paysATesteddessous.countriesDestroyedByHurricaneThisTurn) {
                                    if (langageGestionScript.langage == "French") {
                                        achoisirsurcarte = ("▼\nOuragan");
                                    } else {
                                        achoisirsurcarte = ("▼\nHurricane");
                                    }
                                    difference = paysATested.countriesDestroyedByHurricaneThisTurn - paysATesteddessous.countriesDestroyedByHurricaneThisTurn;
                                }
                                if (difference < paysATested.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn - paysATesteddessous.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn) {
                                    if (langageGestionScript.langage == "French") {
                                        achoisirsurcarte = ("▼\nDoublé par un plus grand pays");
                                    } else {
                                        achoisirsurcarte = ("▼\nOvertaken by a bigger country");
                                    }
                                    difference = paysATested.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn - paysATesteddessous.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn;
                                }
                                // This reason does not update difference.
                                if (difference < paysATested.countriesDestroyedByAPenaliteThisTurn - paysATesteddessous.countriesDestroyedByAPenaliteThisTurn) {
                                    if (langageGestionScript.langage == "French") {
                                        achoisirsurcarte = ("▼\nPénalité de guerre");
                                    } else {
                                        achoisirsurcarte = ("▼\nWar penality");
                                    }
                                }
                                // This check ignores difference. It overrides any earlier reason
                                // whenever the lower country's green powered cities outnumber all
                                // of the tested country's lit cities.
                                if (paysATesteddessous.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[1].nbDeVillesAlimenteesEnCeMoment > paysATested.nbDeVillesEclaireesEnTout) {
                                    if (langageGestionScript.langage == "French") {
                                        achoisirsurcarte = ("▼\nDoublé par un pays plus écolo");
                                    } else {
                                        achoisirsurcarte = ("▼\nOvertaken by a greener country");
                                    }
                                }
                            }
                        } //et maintenant si c'est le pays du dessous qui vient d'etre overtouché
                        else if (paysATesteddessous.Name == paysATraquer) {
                            // The same sequence seen from the rising side, with ▲ labels.
                            float difference = 0;
                            if (paysATested.revenuDesVentesCeMoisCi < paysATesteddessous.revenuDesVentesCeMoisCi) {
                                if (langageGestionScript.langage == "French") {
                                    achoisirsurcarte = ("▲\nVente de ressources");
                                } else {
                                    achoisirsurcarte = ("▲\nSales of resources");
                                }
                                difference = paysATesteddessous.revenuDesVentesCeMoisCi - paysATested.revenuDesVentesCeMoisCi;
                            }

                            if (difference < paysATesteddessous.nbDeVillesEclaireesEnTout - paysATested.nbDeVillesEclaireesEnTout) {
                                difference = 0;
                                if (paysATested.countriesDestroyedByHurricaneThisTurn > paysATesteddessous.countriesDestroyedByHurricaneThisTurn) {
                                    if (langageGestionScript.langage == "French") {
                                        achoisirsurcarte = ("▲\nOuragan sur concurrent");
                                    } else {
                                        achoisirsurcarte = ("▲\nHurricane took down a competitor");
                                    }
                                    difference = paysATested.countriesDestroyedByHurricaneThisTurn - paysATesteddessous.countriesDestroyedByHurricaneThisTurn;
                                }
                                if (difference < paysATested.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn - paysATesteddessous.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn) {
                                    if (langageGestionScript.langage == "French") {
                                        achoisirsurcarte = ("▲\nPlus grand pays que prédecesseur");
                                    } else {
                                        achoisirsurcarte = ("▲\nBigger country");
                                    }
                                    difference = paysATested.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn - paysATesteddessous.souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn;
                                }
                                if (difference < paysATested.countriesDestroyedByAPenaliteThisTurn - paysATesteddessous.countriesDestroyedByAPenaliteThisTurn) {
                                    if (langageGestionScript.langage == "French") {
                                        achoisirsurcarte = ("▲\nGuerre sur prédécesseur");
                                    } else {
                                        achoisirsurcarte = ("▲\nWar took down a competitor");
                                    }
                                }
                                // Compared against the difference left by the hurricane or
                                // bigger-country checks, since the war check leaves it unchanged.
                                if (difference < paysATesteddessous.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[1].nbDeVillesAlimenteesEnCeMoment - paysATested.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[1].nbDeVillesAlimenteesEnCeMoment) {
                                    if (langageGestionScript.langage == "French") {
                                        achoisirsurcarte = ("▲\nPlus écolo que prédecesseur");
                                    } else {
                                        achoisirsurcarte = ("▲\nGreener country");
                                    }

                                }
                            }


                        }

                    } //fin du if overtouch pays vert
                    if (paysATesteddessous.Name == paysATraquer || paysATested.Name == paysATraquer) {
                        // A label under 4 characters means no reason matched. It is still sent.
                        if (achoisirsurcarte.Length < 4) {
                            Debug.Log("buuug " + achoisirsurcarte);
                        }

                        GameItselfScript.instance.nouvelIndexPaysLePlusRiche(achoisirsurcarte);
                    }


                }
                //on va mettre a jour le pays testé
                int rankAenlever = paysATested.rank;
                // The lower country takes slot rank-1 and the tested one moves to slot rank. Both
                // rank fields are then shifted so that dicoCountriesByRank[rank-1] still matches
                // each country.
                WorldClass.instance.dicoCountriesByRank[rankAenlever - 1] = paysATesteddessous;

                WorldClass.instance.dicoCountriesByRank[rankAenlever] = paysATested;
                paysATested.rank++;
                paysATesteddessous.rank--;

            } //fin du if = testé passe en dessous du classement de paysAtested
            else {
                //ici le pays teste ne change pas dans le classement
            }

        } else {
            //pas de pays en dessous, le dernier country vient d'etre testé
        }
        // Clears the turn counters of whoever now sits in the old slot: the promoted country after
        // a swap, otherwise the tested one. This also runs when nothing is below.
        WorldClass.instance.dicoCountriesByRank[saSauveRankA].countriesDestroyedByAPenaliteThisTurn = 0;
        WorldClass.instance.dicoCountriesByRank[saSauveRankA].countriesDestroyedByHurricaneThisTurn = 0;
        WorldClass.instance.dicoCountriesByRank[saSauveRankA].souvenirDesVillesBlanchesQuiNontPasPuSeclairerThisTurn = 0;
        WorldClass.instance.dicoCountriesByRank[saSauveRankA].revenuDesVentesCeMoisCi = 0;
    }//fin de la fonction test s'il devient mieux que son prédecesseur direct

    public static int returnNbParts() {
        // Integer halving: nbDeParts 9 gives 4.
        return (nbDeParts / 2);
    }
    public static void returnCOuntryUnderneathByRankRAZ() {
        // Back to the start values. "rien" makes the next rank test pick the tracked country from
        // the level again.
        nbDeRanks = 1;
        nbDeParts = 0;
        nompaystested = string.Empty;
        nompaystesteddessous = "rien";
        nompaysOuALieuLanomalie = "rien";
        classementRemisAZero = true;
        paysATraquer = "rien";
    }

    /// <summary>
    /// Finds the country with rank+1 by a linear scan. It returns null when the tested country is
    /// last; a found country is marked dejaSuppleant. After a reset, three calls give nbDeParts
    /// 2+3+4 = 9.
    /// </summary>
    public static countryClass returnCOuntryUnderneathByRank(countryClass paysToTest, countryClass[] tousLesPays) {

        int rankDuPaysTested = paysToTest.rank;
        countryClass paysUnderneath = null;
        bool trouve = false;
        for (int v = 0; v < tousLesPays.Length; v++) {
            if (tousLesPays[v].rank == rankDuPaysTested + 1) {
                paysUnderneath = tousLesPays[v];
                trouve = true;
                break;
            }
        }

        if (paysUnderneath != null) {
            paysUnderneath.dejaSuppleant = true;
        } else {
        }
        if (!trouve) {
        }
        nbDeRanks++;
        nbDeParts += nbDeRanks;
        return paysUnderneath;
        #endregion
    }
}
