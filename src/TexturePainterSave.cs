using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Builds the game scene's world at Start: every line of Resources/pays.txt becomes a country,
/// kept by its colour on the coloured map, then the ranked countries go to WorldClass, the rank
/// shares, the city painter and the rankings.
/// </summary>
public class TexturePainterSave : MonoBehaviour {

	public Texture2D TextureDesPaysEnCouleurs;
	public Texture2D textureDesVilles;
	public countryClass[] tousLesPays;
	private Dictionary<int, countryClass> dicoPaysParCouleur;

	/// <summary>
	/// The skills come first: initialiseCePays makes reserves only for the fossil types of
	/// dictionaryCompetences. Rank 0 lines (Neverland, Mysterious Island) go to WorldClass, which
	/// leaves them out; rank -1 lines are map colours only.
	/// </summary>
	void Start()
	{
		InGameMenuScript.instance.StartInit();

		dicoPaysParCouleur = new Dictionary<int, countryClass>();
		List<countryClass> listeDesPaysDuMonde = new List<countryClass>();
		string[] lignes = Resources.Load<TextAsset>("pays").text.Split('\n');

		for (int i = 0; i < lignes.Length; i++)
		{
			string ligne = lignes[i].Trim();
			if (ligne.Length == 0 || ligne[0] == '#')
			{
				continue;
			}
			// couleur ; anglais ; français ; population ; rang ; charbon ; pétrole ; gaz ; uranium ;
			// fleuves ; vent ; soleil ; température ; villes centrales
			string[] colonnes = ligne.Split(';');
			string[] rgb = colonnes[0].Split(',');
			Color32 couleur = new Color32(byte.Parse(rgb[0]), byte.Parse(rgb[1]), byte.Parse(rgb[2]), 255);
			int rang = int.Parse(colonnes[4]);

			countryClass unPays = new countryClass();
			unPays.initialiseCePays(new string[] { colonnes[1], colonnes[2] }, float.Parse(colonnes[3], CultureInfo.InvariantCulture), rang,
				lireCouches(colonnes[5]), lireCouches(colonnes[6]), lireCouches(colonnes[7]),
				int.Parse(colonnes[9]), int.Parse(colonnes[10]), int.Parse(colonnes[11]), int.Parse(colonnes[12]),
				lireCouches(colonnes[8]));
			unPays.initiliaseCouleurPays(couleur);
			unPays.initiliasePositionVillesDeCePays(lireVilles(colonnes[13]), unPays.populationMax);

			// The overlay that shows wars and blinking; it starts hidden.
			GameObject objetRollOver = new GameObject(unPays.Name);
			objetRollOver.transform.SetParent(transform);
			objetRollOver.AddComponent<SpriteRenderer>();
			objetRollOver.AddComponent<rollOverCountry>();
			unPays.initialisePaysRolledObject(objetRollOver);

			dicoPaysParCouleur.Add(cleCouleur(couleur), unPays);
			if (rang >= 0)
			{
				listeDesPaysDuMonde.Add(unPays);
			}
		}

		tousLesPays = WorldClass.instance.setTableauTousLesPays(listeDesPaysDuMonde.ToArray());

		AgenceNotationScript.returnCOuntryUnderneathByRankRAZ();
		for (int i = 0; i < tousLesPays.Length; i++)
		{
			AgenceNotationScript.returnCOuntryUnderneathByRank(tousLesPays[i], tousLesPays);
		}

		// Alpha 0 everywhere: no city yet.
		textureDesVilles = new Texture2D(TextureDesPaysEnCouleurs.width, TextureDesPaysEnCouleurs.height);
		textureDesVilles.SetPixels32(new Color32[TextureDesPaysEnCouleurs.width * TextureDesPaysEnCouleurs.height]);
		textureDesVilles.Apply();

		PeindreSurMAP_Script.instance.setupPeindreSurMap(tousLesPays, textureDesVilles);
		rankingGestionScript.instance.initRankings();
	}

	/// <summary>
	/// Alpha is left out, so any pixel of the map finds its country.
	/// </summary>
	public countryClass getPaysParCouleur(Color32 couleur)
	{
		return dicoPaysParCouleur[cleCouleur(couleur)];
	}

	int cleCouleur(Color32 couleur)
	{
		return (couleur.r << 16) + (couleur.g << 8) + couleur.b;
	}

	int[] lireCouches(string colonne)
	{
		string[] parts = colonne.Split(',');
		int[] couches = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			couches[i] = int.Parse(parts[i]);
		}
		return couches;
	}

	/// <summary>
	/// "x,y|x,y" in texture pixels, y from the bottom; an empty column gives no city.
	/// </summary>
	Vector2[] lireVilles(string colonne)
	{
		string[] villes = colonne.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
		Vector2[] coordonnees = new Vector2[villes.Length];
		for (int i = 0; i < villes.Length; i++)
		{
			string[] xy = villes[i].Split(',');
			coordonnees[i] = new Vector2(int.Parse(xy[0]), int.Parse(xy[1]));
		}
		return coordonnees;
	}
}
