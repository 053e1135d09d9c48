/*
 * Opens and closes the energy-mix pie page. appaearpageCourbe runs Start on its first call to
 * cache the GameItselfScript, then redraws the pie and forces a pause. disableThat reactivates the
 * game object, calls its enabledthat, closes the pie and hides this page.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageGraphScript : MonoBehaviour {


    public GameObject pageCourbe;
    public GameObject Game_itself;
    private GameItselfScript GameItselfScriptable;


		private bool started;

     public GameObject texteCoalConsumption;

     public WMG_X_Tutorial wmg_X_tuto_Script;

    // Use this for initialization
    void Start () {
         GameItselfScriptable = (GameItselfScript)Game_itself.GetComponent(typeof(GameItselfScript));
    }

    public void appaearpageCourbe()
    {
          if(!started)
         {
             Start();
             started = true;
         }

         wmg_X_tuto_Script.displayCurb();
           PauseGameGestion.instance.forcedPause();
    }


    public void disableThat()
    {
        Game_itself.SetActive(true);
         GameItselfScriptable.enabledthat();

         wmg_X_tuto_Script.closeCurb();

        this.gameObject.SetActive(false);
    }


}
