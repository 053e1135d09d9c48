using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton with the same rules as btLitCities: the first instance is kept, later duplicates
/// destroy themselves.
/// </summary>
public class growthGestionScript : MonoBehaviour {
    private static growthGestionScript _instance;

	public GameObject growthGameobj;
    public float hausseGDP_DiffAnneePrecedente;
    public GameObject panelInfosSlider;
    public GameObject texteInfoSlider;
    public BtGraphScript BtGraphScript1;

    public static growthGestionScript instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<growthGestionScript>();

                //Tell unity not to destroy this object when loading a new scene!
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            //If I am the first instance, make me the Singleton
            _instance = this;
            
        }
        else
        {
            //If a Singleton already exists and you find
            //another reference in scene, destroy it!
            if (this != _instance)
                Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// growthGameobj must carry a Text component; the string replaces its whole text.
    /// </summary>
    public void useGrowthGameObjectAsConsoleLo(string uneString) {
		growthGameobj.GetComponent<Text>().text=uneString;
	}
}
