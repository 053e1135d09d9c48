/*
 * Drives the home screen. On start it reads the system language, shares it with
 * difficultyScreenScript, labels the buttons, and shows the tutorial button once saved progress
 * "l" is nonzero. The free-mode button checks that progress against a threshold and either shows a
 * notice or loads scene 1 with level 99 chosen. The missions path loads the same scene with level
 * 0 instead. placetutoIci hides the listed objects and spawns the tutorial, and replaceTout undoes
 * both, so it must come after placetutoIci.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class WelcomeScreenScript : MonoBehaviour {

    private string langage;
   
    public Text texteboutonPlay;
    public GameObject boutonFreeMode;
    public Text texteBoutonFreeMode;
    public GameObject panelNoticeFreemodeThirdLevelTuto;
    public Text textePanelNoticeFreeModeThirdLevel;
    public Text txteloading;
    public GameObject boutonTuto;
    public Text texteBoutonTuto;
    public GameObject[] gameobjectADisparaitre;
    public Transform tutoprefab;
    private Transform instanceTuto; 
    public GameObject panelBeta;

   
   

    // Use this for initialization
    void Start () {

        langage = Application.systemLanguage.ToString();
        // The static field lets the difficulty screen use the same language without reading it
        // again.
        difficultyScreenScript.langage = langage;
        
        // Restores normal time speed, so a timeScale of 0 left by an earlier scene does not freeze
        // this one.
        Time.timeScale = 1f;

        if ("French" == langage) {
            texteboutonPlay.text = "Missions";
            texteBoutonTuto.text = "Intro";
            texteBoutonFreeMode.text = "Modes libres";
        } else {
            texteboutonPlay.text = "Missions";
            texteBoutonTuto.text = "Intro";
            texteBoutonFreeMode.text = "Free modes";
        }

        // GetInt returns 0 for a missing key, so a fresh install counts as level 0 and the
        // tutorial button keeps its scene state.
        int niveaucourant = PlayerPrefs.GetInt("l");
        if (niveaucourant == 0)
        {
        }
        else
        {
            boutonTuto.SetActive(true);
        }
    }



    public void replaceTout()
    {
       
        for (int i = 0; i < gameobjectADisparaitre.Length; i++)
        {
            gameobjectADisparaitre[i].SetActive(true);
        }

        // Requires placetutoIci to have run first, because instanceTuto is only assigned there.
        Destroy(instanceTuto.gameObject);
    }


    public void placetutoIci()
    {

       
        for (int i = 0; i < gameobjectADisparaitre.Length; i++)
        {
            gameobjectADisparaitre[i].SetActive(false);
        }

        Vector2 positionTuto = new Vector2(0, 0);
        instanceTuto = Instantiate(tutoprefab, positionTuto, Quaternion.identity) as Transform;

        // Passes this instance so the tutorial holds a reference back to the home screen.
        instanceTuto.GetComponent<tutoScript>().tutoLaunchFromHomepage(this);


    }

    public void buttonfreemodeclicked() {
        int niveaucourant = PlayerPrefs.GetInt("l");
        // With a threshold of 2, saved levels 0 and 1 show the notice, and 2 or more continue to
        // clickedBoutonGo.
        int niveaurequis = 2;

        if (niveaucourant < niveaurequis)
        {
            if ("French" == langage)
            {
                textePanelNoticeFreeModeThirdLevel.text = "Atteignez la 3eme mission pour débloquer le mode libre";
            }
            else
            {
                textePanelNoticeFreeModeThirdLevel.text = "Reach the third mission to unlock the free mode";
            }

            panelNoticeFreemodeThirdLevelTuto.SetActive(true);
        }
        else {
            clickedBoutonGo();
            
                }
        

    }

    public void clickedBoutonGo() {
        // 99 goes both into the static field and the PlayerPrefs key "h", so the next scene can
        // read it from either place.
        difficultyScreenScript.levelChoisi = 99;
        PlayerPrefs.SetInt("h", 99);
        // Loads the scene with build index 1.
        Application.LoadLevel(1);
    }

    public void closepanelNoticeFreeModeThirdLevel() {
        panelNoticeFreemodeThirdLevelTuto.SetActive(false);
    }


    // Update is called once per frame
    void Update () {
    }


    public void openBetaPanel() {
        if (panelBeta.activeSelf)
        {
            panelBeta.SetActive(false);
        }
        else {
            panelBeta.SetActive(true);
        }
    }

    public void loadDifficultyScreen()
    {
        difficultyScreenScript.levelChoisi = 0;
        PlayerPrefs.SetInt("h", 0);
        Application.LoadLevel(1);
    }
    
}
