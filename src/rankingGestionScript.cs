/*
 * Singleton that sizes two index arrays once to the number of countries and opens or closes the
 * rankings menu, pausing the game while the table is shown.
 */
using UnityEngine.UI;
using UnityEngine;

public class rankingGestionScript : MonoBehaviour {
	public int[] indexesDesPaysOrdonnatedByWealth;
	public int[] indexesDesPaysOrdonnatedByWealthDEUX;

	public GameObject menuRanking;

    static rankingGestionScript _instance;
    public static rankingGestionScript instance {
        get {
            // The first access finds the component in the scene and marks it to survive scene
            // loads; Awake assigns _instance without making it persistent.
            if (_instance == null) {
                _instance = GameObject.FindObjectOfType<rankingGestionScript>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }


	void Awake () {
        // The first instance to wake claims the singleton; any later one destroys its whole
        // GameObject.
        if (_instance == null) {
            //If I am the first instance, make me the Singleton
            _instance = this;
        } else {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (this != _instance)
                Destroy(this.gameObject);
        }

	}
    bool initdone = false;
	public void initRankings(){
        // The guard sizes both arrays only on the first call, so later calls keep their length and
        // contents even if the country count changes.
        if (!initdone) {
            indexesDesPaysOrdonnatedByWealth = new int[WorldClass.instance.tousLesPays.Length];
            indexesDesPaysOrdonnatedByWealthDEUX = new int[WorldClass.instance.tousLesPays.Length];

            initdone = true;
        }


	}

	public void boutonRankingClicked(){
		// Pauses, hides the game, shows the menu, then fills the columns, so the table is built
		// from the state at the moment of pausing.
		PauseGameGestion.instance.forcedPause();
		GameItselfScript.instance.gameObject.SetActive (false);
		menuRanking.SetActive (true);
		menuRanking.GetComponent<menuRankings> ().remplirColonnes ();
	}
	public void boutonGetBackToMapClicked(){
		menuRanking.SetActive (false);
		// The menu is hidden before the game is re-enabled, which reverses the order used when
		// opening it.
		GameItselfScript.instance.enabledthat ();
	}





}
