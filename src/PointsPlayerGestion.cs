/*
 * Pays the player points at the start of each year, and in some Junes, based on the highest world
 * GDP reported since the last payout. WorldClass reports GDP through
 * updateTotalGDPWorldAnneePourCalculPoints, which keeps only the maximum. The date check reads
 * flags from DateJeuScript and turns that maximum into points on a tiered scale. Points are added
 * or removed through updatePointsPlayerGameObject, which the buy button uses to spend them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointsPlayerGestion : MonoBehaviour {

	public int pointsPlayer;
    /// <summary>
    /// Running total of every payout; it is only ever added to.
    /// </summary>
    private int nbdepointscumuled;
    /// <summary>
    /// Flips every June, so June pays in every other year, starting with the first June.
    /// </summary>
    private bool cadeauSemestre = true;
	/// <summary>
	/// Highest world GDP reported since the last payout; reset to 0 after each payout.
	/// </summary>
	private float accumulateurGDPAnneePassee;
	/// <summary>
	/// The value of the previous field at the last payout; it decides the growth bonus.
	/// </summary>
	private float accumulateurGDPAnneePrecedente;
	private static PointsPlayerGestion _instance;

	/// <summary>
	/// Unlike Awake, this path also marks the found object to survive scene loads.
	/// </summary>
	public static PointsPlayerGestion instance{
		get{ 
			if(_instance == null)
			{
				_instance = FindObjectOfType<PointsPlayerGestion> ();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		else
		{
			if (this != _instance)
			{
				Destroy (gameObject);
			}
		}
	}

	public void updateCompteurTempsPourCalculPoints()
	{
		bool faireLeCalcul = DateJeuScript.instance.nouvelleAnneeJanvier;
		if (DateJeuScript.instance.miAnneeJuin) 
		{
            if (cadeauSemestre)
            {
                faireLeCalcul = true;

            }
            // Flipped on every June, even when the June pays for another reason.
            cadeauSemestre = !cadeauSemestre;
            // While the tracked country is first, every June pays out.
            if (AgenceNotationScript.paysATraquer != string.Empty) {
				// While the tracked country holds rank 1, every June pays, whatever the flip-flop
				// says.
				if (AgenceNotationScript.countryclassPaysATested.rank <= 1) {
					if (!faireLeCalcul) {
						faireLeCalcul = true;
					}
				}

			} 
		}

		if (faireLeCalcul)
		{
			float bonusVarDevelopment = 0;
			// Equal GDP counts as growth; a fall halves the payout.
			if (accumulateurGDPAnneePassee >= accumulateurGDPAnneePrecedente) 
			{
				bonusVarDevelopment = 1;
			} 
			else 
			{
				bonusVarDevelopment = 0.5f;
			}
			// Each GDP bracket doubles the previous one, with bases 1, 2, 3, 5, 8, 13 up to 89.
			// The integer division inside a bracket is 0 except at its top value, so the step
			// comes at the bracket's upper bound: 150 gives 3 and 200 gives 5.
			int nbPointsWorld = 0;
			if(accumulateurGDPAnneePassee<=0)
			{
				nbPointsWorld = 0;
			}
			else if(accumulateurGDPAnneePassee<=50)
			{
				nbPointsWorld = 1 + (int)(accumulateurGDPAnneePassee/50);
			}
			else if(accumulateurGDPAnneePassee<=100)
			{
				nbPointsWorld = 2 + (int)(accumulateurGDPAnneePassee/100);
			}
			else if(accumulateurGDPAnneePassee<=200)
			{
				nbPointsWorld = 3 + 2*(int)((accumulateurGDPAnneePassee-100)/100);
			}
			else if(accumulateurGDPAnneePassee<=400)
			{
				nbPointsWorld = 5 + 3*(int)((accumulateurGDPAnneePassee-200)/200);
			}
			else if(accumulateurGDPAnneePassee<=800)
			{
				nbPointsWorld = 8 + 5*(int)((accumulateurGDPAnneePassee-400)/400);
			}
			else if(accumulateurGDPAnneePassee<=1600)
			{
				nbPointsWorld = 13 + 7*(int)((accumulateurGDPAnneePassee-800)/800);
			}
			else if(accumulateurGDPAnneePassee<=3200)
			{
				nbPointsWorld = 21 + 13*(int)((accumulateurGDPAnneePassee-1600)/1600);
			}
			else if(accumulateurGDPAnneePassee<=6400)
			{
				nbPointsWorld = 34 + 21*(int)((accumulateurGDPAnneePassee-3200)/3200);
			}
			else if(accumulateurGDPAnneePassee<=12800)
			{
				nbPointsWorld = 55 + 34*(int)((accumulateurGDPAnneePassee-6400)/6400);
			}
			else
			{
				nbPointsWorld = 89;
			}
			// Truncated, e.g. GDP 300 after a previous 350 gives 5 × 0.5 = 2.5, which becomes 2
			// points.
			int calculDesPoints = (int)(nbPointsWorld*bonusVarDevelopment);
            nbdepointscumuled = nbdepointscumuled + calculDesPoints;
			updatePointsPlayerGameObject (calculDesPoints,true);

			// The current peak becomes the reference for the next payout, and a fresh peak starts
			// from 0.
			accumulateurGDPAnneePrecedente = accumulateurGDPAnneePassee;
			accumulateurGDPAnneePassee = 0;
        }
	}

	/// <summary>
	/// The value is applied as given with no lower limit; callers check affordability first.
	/// </summary>
	public void updatePointsPlayerGameObject(int uneValeur,bool ajout)
	{
		if (ajout) 
		{
			pointsPlayer = pointsPlayer + uneValeur;
		} 
		else 
		{
			pointsPlayer = pointsPlayer - uneValeur;
		}
    }

	public void updateTotalGDPWorldAnneePourCalculPoints(float unevaleur)
	{
		// Lower reports are ignored, so the field holds the period's maximum.
		if (unevaleur >= accumulateurGDPAnneePassee) 
		{
			accumulateurGDPAnneePassee = unevaleur;
		} 
	}

}
