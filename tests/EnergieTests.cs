// The rules the turns' lighting rests on, run in this process on the engine stand-in: the world's
// fossil energy shared by rank, and the limits on lighting a country's cities. Each test loads the
// host's scene 2 for its wiring, puts its own small world in, and unloads it after.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[Collection("jeu")]
public class EnergieTests : IDisposable
{
    static readonly Color32 rouge = new Color32(250, 0, 0, 255), vert = new Color32(0, 250, 0, 255),
        bleu = new Color32(0, 0, 250, 255), jaune = new Color32(250, 250, 0, 255);
    const int sceneVide = 99;

    public EnergieTests()
    {
        Scenes.Enregistre();
        Player.EnregistreScene(sceneVide, () => { });
        difficultyScreenScript.levelChoisi = 2; // mission 3: no panel during the turns
        Player.ChargeScene(2);
        Player.Frame();
        UnityEngine.Random.InitState(1);
    }

    /// <summary>Scene 2's objects go, so the singletons are free for the next in-process test.</summary>
    public void Dispose() { Player.ChargeScene(sceneVide); }

    /// <summary>A country as TexturePainterSave builds it (population x 40 cities at most), with no reserve.</summary>
    static countryClass Pays(string nom, int rang, float population, Color32 couleur, int centreX)
    {
        var pays = new countryClass();
        int[] aucune = new int[10];
        pays.initialiseCePays(new[] { nom, nom }, population, rang, aucune, aucune, aucune, 0, 0, 0, 5, aucune);
        pays.initiliaseCouleurPays(couleur);
        pays.initiliasePositionVillesDeCePays(new[] { new Vector2(centreX, 105) }, pays.populationMax);
        return pays;
    }

    /// <summary>A map of 210-pixel squares side by side, one colour each (a city falls at most 100
    /// pixels from its centre), and an empty city layer.</summary>
    static void Carte(countryClass[] pays, params Color32[] carres)
    {
        var carte = new Texture2D(210 * carres.Length, 210);
        carte.SetPixels32(Enumerable.Range(0, carte.width * 210).Select(i => carres[i % carte.width / 210]).ToArray());
        PeindreSurMAP_Script.instance.TextureDesPaysEnCouleurs = carte;
        PeindreSurMAP_Script.instance.setupPeindreSurMap(pays, new Texture2D(carte.width, 210));
    }

    /// <summary>One painting pass: each country is given that many cities of the colour, then the
    /// map paints them; returns the white cities each could not place.</summary>
    static int[] Eclaire(int couleur, countryClass[] pays, params int[] villes)
    {
        for (int i = 0; i < pays.Length; i++) pays[i].gestionEclairageVillesDuPays.updateEnergieTypeDeVille(couleur, villes[i]);
        return pays.Select(p => p.gestionEclairageVillesDuPays.ToutesEnergiesReadyLaunchPeintureOnMap()).ToArray();
    }

    static int[] Blanches(params countryClass[] pays)
    {
        return pays.Select(p => p.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[0].nbDeVillesAlimenteesEnCeMoment).ToArray();
    }

    [Fact]
    public void LesDosesDuMondeSePartagentDansLOrdreDesRangs()
    {
        countryClass a = Pays("A", 1, 25, rouge, 105), b = Pays("B", 2, 25, vert, 315), c = Pays("C", 3, 25, bleu, 525);
        countryClass[] pays = WorldClass.instance.setTableauTousLesPays(new[] { a, b, c,
            new countryClass { Name = "Neverland" }, new countryClass { Name = "Mysterious Island" } });
        AgenceNotationScript.returnCOuntryUnderneathByRankRAZ();
        foreach (countryClass p in pays) AgenceNotationScript.returnCOuntryUnderneathByRank(p, pays);
        AgenceNotationScript.paysATraquer = string.Empty;
        // 4 ranks, 2+3+4 = 9 parts halved to 4: coefficients 15, 10 and 5 quarters of the pool.
        Carte(pays, rouge, vert, bleu);
        Eclaire(0, pays, 6, 5, 4);

        var reserve = new ReserveClasse();
        reserve.initNouvelleReserve(a, "AcoalEnergy1", 1000, 0, TypeRessourceEnergetique.coalEnergy);
        reserve.exploiteNouvellesRessources();
        a.listeDeReservesDansCePays.Add(reserve);
        var petrole = new ReserveClasse();                   // its oil counts for nothing: intensity 0
        petrole.initNouvelleReserve(a, "AoilEnergy1", 1000, 0, TypeRessourceEnergetique.oilEnergy);
        petrole.exploiteNouvellesRessources();
        a.listeDeReservesDansCePays.Add(petrole);
        WorldClass.instance.intensiteEnergetiqueCoal = 12;
        WorldClass.instance.intensiteEnergetiqueOil = 0;
        b.penaliteDeGuerreSurWealth = 8;
        GestionDesReservesScript gestion = UnityEngine.Object.FindObjectOfType<GestionDesReservesScript>();

        gestion.activeConsommationReservesFossiles();
        Assert.Equal(new[] { 6, 5, 4 }, Blanches(a, b, c)); // first pass: nothing shared; A's dose 1 makes a pool of 12

        gestion.activeConsommationReservesFossiles();
        // A: 12 * 15/4 = 45, capped at its 6 cities plus one; 5 left.
        // B: 5 * 10/4 = 12.5, floored, less its war penalty of 8: 4 of its 5; 1 left.
        // C: 1 * 5/4 = 1.25, floored: 1 of its 4.
        Assert.Equal(new[] { 7, 4, 1 }, Blanches(a, b, c));
        Assert.Equal(0f, b.penaliteDeGuerreSurWealth); // the penalty counts for one turn
    }

    [Fact]
    public void UnPaysSAllumeSelonSesVillesEteintesJusquASonMaximum()
    {
        countryClass l = Pays("L", 1, 0.25f, rouge, 105); // 10 cities at most
        countryClass m = Pays("M", 2, 25, jaune, 105);    // its centre lies in L's square
        countryClass[] pays = { l, m };
        Carte(pays, rouge);

        Assert.Equal(new[] { 0, 3 }, Eclaire(0, pays, 4, 3)); // M finds no spot of its colour
        Assert.Equal(new[] { 4, 0 }, Blanches(l, m));         // L, all dark, lights all 4
        Eclaire(0, pays, 10, 0);
        Assert.Equal(8, Blanches(l)[0]);                       // 6 more asked, 6/10 dark: ceil(3.6) = 4
        Eclaire(1, pays, 4, 0);
        // 8 + 4 green would pass 10, every colour counting: 10 - 8 = 2 light (scaled, ceil(0.8) = 1).
        Assert.Equal(new[] { 8, 2, 0 }, l.nbVillesParCouleurs);
        Assert.Equal(0, l.nbVillesRestantesGrises);
    }
}
