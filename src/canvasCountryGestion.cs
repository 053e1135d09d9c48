/*
 * Singleton that switches between the map and a country's management screen. Opening pauses the
 * game, hides the game object and passes the chosen country to the screen script. Closing tears
 * the page down and re-enables the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvasCountryGestion : MonoBehaviour {

    public GameObject countryGestionScreen;
    public canvasCountryScreenScript canvasCountryScreenScript1;

    private static canvasCountryGestion _instance;
    public GameObject canvasCountryPage;

    /// <summary>
    /// The lazy lookup marks the found object to survive scene loads. Awake keeps the first
    /// instance and destroys any later copy.
    /// </summary>
    public static canvasCountryGestion instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<canvasCountryGestion>();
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
            {
                Destroy(this.gameObject);
            }
        }
    }

    public void countryClickedTwice(countryClass unpays)
    {
        // The pause comes first, and the country is handed over only after the screen is active.
        PauseGameGestion.instance.forcedPause();
        GameItselfScript.instance.gameObject.SetActive(false);
        countryGestionScreen.SetActive(true);
        canvasCountryScreenScript1.setSetUPVariable(unpays);
    }

    public void boutonGetBackToMapClicked()
    {
        // The page is closed before its screen is hidden, and the game is re-enabled last.
        canvasCountryScreenScript1.closedownPage();
        countryGestionScreen.SetActive(false);
        GameItselfScript.instance.enabledthat();
    }


}
