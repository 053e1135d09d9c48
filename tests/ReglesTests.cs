// The game's own rules that the turns rest on, run in this process with the engine stand-in under
// them. The singletons (WorldClass, DateJeuScript) are static, hence the one collection.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("jeu")]
public class ReglesTests
{
    static readonly WorldClass monde = Monde();
    static readonly DateJeuScript date = new GameObject("date").AddComponent<DateJeuScript>();

    /// <summary>The world as scene 2 holds it: its reserve chart wired to an empty graph prefab.</summary>
    static WorldClass Monde()
    {
        WorldClass m = new GameObject("monde").AddComponent<WorldClass>();
        m.wmg_courbeScript = new GameObject("courbe").AddComponent<WMG_CourbeResources>();
        m.wmg_courbeScript.emptyGraphPrefab = Player.Prefab(new GameObject("graphe"));
        m.wmg_courbeScript.emptyGraphPrefab.AddComponent<WMG_Axis_Graph>();
        m.wmg_courbeScript.panelBas = new GameObject("panelBas");
        return m;
    }

    static countryClass Pays(string nom, int rang, int villes)
    {
        return new countryClass { Name = nom, rank = rang, nbDeVillesEclaireesEnTout = villes };
    }

    [Fact]
    public void UneReserveMonteEnClocheVendSaProductionPuisSeTarit()
    {
        int reservesAvant = WorldClass.instance.nbMaxRessourceThisLevel;
        countryClass pays = Pays("Testland", 1, 0);
        var reserve = new ReserveClasse();
        // 1000 gives a curve 3.8 wide stepped by 3/3.8 from x = -3, and a stock of 1500.
        reserve.initNouvelleReserve(pays, "TestlandcoalEnergy1", 1000, 0, TypeRessourceEnergetique.coalEnergy);
        Assert.Equal(1500, reserve.reserveTotaleDepuisLeDebut);
        Assert.Equal(reservesAvant + 1, monde.nbMaxRessourceThisLevel);
        reserve.exploiteNouvellesRessources();

        var doses = new List<int>();
        while (reserve.resourceStillThere && doses.Count < 50) doses.Add(reserve.getDoseDisponible());

        // 1 to start, then ceil(1.9 * (cos x + 1)); past the peak it closes once the dose is 1.
        Assert.Equal(new[] { 1, 1, 3, 4, 4, 4, 2, 1, 0 }, doses);
        Assert.Equal(20, reserve.doseDejaPartie);
        Assert.Equal(0, reserve.reserveActuelleEnBarilsUnlocked);
        Assert.Equal(reservesAvant, monde.nbMaxRessourceThisLevel);
        // Each dose sold for dose / 25: 20 / 25 in all.
        Assert.Equal(0.8f, pays.souvenirDesRevenusGeneres, 4);
    }

    [Fact]
    public void LaRichesseEstVillesPlusVentesMoinsLaPenaliteDeTemperature()
    {
        monde.heatdamage = 0.05f;
        monde.colddamage = 0.05f;
        countryClass pays = Pays("Testland", 1, 40);
        pays.updateWealthFromResourceSales(180);     // 7.2 sold, rounded up to 8
        pays.temperature = 8;                        // 3 degrees too hot: 0.15
        pays.recalculPenaliteTemperature();
        Assert.Equal(41f, pays.returnWealthCountry()); // 48 - floor(7.2)
        pays.temperature = 1;                        // 4 degrees too cold: 0.2
        pays.recalculPenaliteTemperature();
        Assert.Equal(39f, pays.returnWealthCountry()); // 48 - floor(9.6)
        pays.temperature = 5;                        // back to the ideal: no penalty
        pays.recalculPenaliteTemperature();
        Assert.Equal(48f, pays.returnWealthCountry());
    }

    [Fact]
    public void UnPaysPlusRicheEnDessousPrendLaPlaceDuDessus()
    {
        countryClass a = Pays("A", 1, 10), b = Pays("B", 2, 30), c = Pays("C", 3, 20);
        b.revenuDesVentesCeMoisCi = 0.5f;
        monde.setTableauTousLesPays(new[] { c, Pays("Neverland", 4, 0), a, Pays("Mysterious Island", 5, 0), b });
        AgenceNotationScript.paysATraquer = string.Empty;

        AgenceNotationScript.testifCountryAisWealthierThanCountryBUnderneath(a); // 10 < 31: swap
        Assert.Equal(0f, b.revenuDesVentesCeMoisCi); // the promoted country's month is cleared
        AgenceNotationScript.testifCountryAisWealthierThanCountryBUnderneath(a); // 10 < 20: swap
        AgenceNotationScript.testifCountryAisWealthierThanCountryBUnderneath(b); // 30 > 20: stays

        Assert.Equal(new[] { b, c, a }, new[] { monde.dicoCountriesByRank[0], monde.dicoCountriesByRank[1], monde.dicoCountriesByRank[2] });
        Assert.Equal(new[] { 1, 2, 3 }, new[] { b.rank, c.rank, a.rank });
    }

    [Fact]
    public void LesPiecesDeJanvierSuiventLesTranchesDuPicDeVillesAllumees()
    {
        PointsPlayerGestion points = new GameObject("points").AddComponent<PointsPlayerGestion>();
        AgenceNotationScript.paysATraquer = string.Empty;
        date.nouvelleAnneeJanvier = false;
        date.miAnneeJuin = false;

        points.updateTotalGDPWorldAnneePourCalculPoints(80);
        points.updateTotalGDPWorldAnneePourCalculPoints(150);
        points.updateTotalGDPWorldAnneePourCalculPoints(100);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(0, points.pointsPlayer);          // March: nothing paid

        date.nouvelleAnneeJanvier = true;
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(3, points.pointsPlayer);          // peak 150: band 100-200 gives 3
        points.updateTotalGDPWorldAnneePourCalculPoints(420);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(11, points.pointsPlayer);         // 420: band 400-800 gives 8
        points.updateTotalGDPWorldAnneePourCalculPoints(250);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(13, points.pointsPlayer);         // 250 fell below 420: half of 5, truncated
        points.updateTotalGDPWorldAnneePourCalculPoints(3300);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(47, points.pointsPlayer);         // just above 3200: 34, where 3200 itself gives 21 + 13
        points.updateTotalGDPWorldAnneePourCalculPoints(13000);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(136, points.pointsPlayer);        // above 12800: 89, more than any band below
    }

    [Fact]
    public void UnJuinSurDeuxPaieSaufTantQueLePaysSuiviEstPremier()
    {
        PointsPlayerGestion points = new GameObject("points").AddComponent<PointsPlayerGestion>();
        AgenceNotationScript.paysATraquer = string.Empty;
        date.nouvelleAnneeJanvier = false;
        date.miAnneeJuin = true;

        points.updateTotalGDPWorldAnneePourCalculPoints(400);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(8, points.pointsPlayer);          // first June pays: 400 gives 5 + 3
        points.updateTotalGDPWorldAnneePourCalculPoints(500);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(8, points.pointsPlayer);          // second June does not
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(16, points.pointsPlayer);         // third pays the kept peak 500: 8

        countryClass suivi = Pays("Suivi", 2, 0);
        AgenceNotationScript.forceChangePaysATraquer(suivi);
        points.updateTotalGDPWorldAnneePourCalculPoints(500);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(16, points.pointsPlayer);         // fourth, the tracked country second: no
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(24, points.pointsPlayer);         // fifth pays the kept peak
        suivi.rank = 1;
        points.updateTotalGDPWorldAnneePourCalculPoints(500);
        points.updateCompteurTempsPourCalculPoints();
        Assert.Equal(32, points.pointsPlayer);         // sixth, the tracked country first: paid too
        AgenceNotationScript.paysATraquer = string.Empty;
    }
}
