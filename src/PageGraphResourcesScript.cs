using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Page for the reserve line chart. Start builds the chart once, then hides both the page and the
/// chart; run early by appaearpageCourbe, it does not run again.
/// </summary>
public class PageGraphResourcesScript : MonoBehaviour
{

    public GameObject Game_itself;
    private GameItselfScript GameItselfScriptable;


    private bool started;

    public WMG_CourbeResources wmg_X_curb;

    private bool dejaapparu;

    // Use this for initialization
    void Start()
    {
        if (started)
        {
            return;
        }
        GameItselfScriptable = (GameItselfScript)Game_itself.GetComponent(typeof(GameItselfScript));
        wmg_X_curb.displayCurb();

        gameObject.SetActive(false);
        wmg_X_curb.gameObject.SetActive(false);

        started = true;
    }

    public void appaearpageCourbe()
    {
        gameObject.SetActive(true);
        if (wmg_X_curb.courbeActive)
        {
            // The info panel shows once, only at levels 0 or 1 and once a positive value has been
            // recorded.
            if (difficultyScreenScript.levelChoisi == 0 || difficultyScreenScript.levelChoisi == 1)
            {
                if (!dejaapparu)
                {
                    PanelInfosScript.instance.openPanel(wmg_X_curb.gameObject, 21, false, System.String.Empty, false);
                    dejaapparu = true;
                }

            }
        }
      


        if (!started)
        {
            Start();
            started = true;
            gameObject.SetActive(true);
        }

        PauseGameGestion.instance.forcedPause();

        wmg_X_curb.displayCurb();
    }

    public void disableThat()
    {
        Game_itself.SetActive(true);
        GameItselfScriptable.enabledthat();

        wmg_X_curb.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }
}
