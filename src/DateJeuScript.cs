/*
 * Keeps the game calendar as a month index and a year, shown through two texts and advanced by one
 * month on each updateTemps call, and exposes flags that mark a new year and mid-year. It also
 * runs the speed panel. Opening the panel forces a pause and hides the date, and closing it
 * resumes play. changespeed sets the turn duration in GameItselfScript and highlights the matching
 * arrows. One instance is kept across scenes, and extra copies destroy themselves in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class DateJeuScript : MonoBehaviour
{
    public Text texteDateGameObjectMois;
    public Text texteDateGameObjectAnnee;

    private static DateJeuScript _instance;

    /// <summary>
    /// Index into mois, 0 to 11; starting at 11 with 1849 makes the first call show Dec 1849 and
    /// then move to month 0 of 1850.
    /// </summary>
    public int comptageMois = 11;
    public int comptageAnnees = 1849;
    public bool nouvelleAnneeJanvier = false;
    public bool miAnneeJuin = false;
    private bool firstTime = true;

    public GameObject accelerometrePanel;
    public Image flechevitesse1_1;
    public Image flechevitesse2_1;
    public Image flechevitesse2_2;
    public Image flechevitesse3_1;
    public Image flechevitesse3_2;
    public Image flechevitesse3_3;
    public GameObject textePause;
    public GameObject bullePause;
    public RectTransform bullePauseRectTrans;


    public string[] mois;


    public static DateJeuScript instance
    {
        // Finds the scene instance on first access and marks it to survive scene loads; Awake only
        // records the instance or destroys a duplicate, so persistence comes from this getter.
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<DateJeuScript>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }
    }

    public Text debugtext;

   public void setupdate()
    {
        // Labels are chosen once, on the first updateTemps call, so a later language change does
        // not update them.
        mois = new string[12] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        if ("French" == langageGestionScript.langage)
        {
            mois = new string[12] { "Jan", "Fev", "Mar", "Avr", "Mai", "Juin", "Jui", "Aou", "Sep", "Oct", "Nov", "Dec" };
        }
        else
        {
            mois = new string[12] { "Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec" };
        }
    }

    public void updateTemps(Text debugtext1)
    {
        debugtext = debugtext1;
        if (firstTime)
        {
            setupdate();
            firstTime = false;
        }
       

            // The current month is displayed before the counters advance, so nouvelleAnneeJanvier
            // and miAnneeJuin describe the month that the next call will display.
            texteDateGameObjectMois.text = mois[comptageMois];
            texteDateGameObjectAnnee.text = comptageAnnees.ToString();

            if (comptageMois >= 11)
            {
                comptageMois = 0;
                nouvelleAnneeJanvier = true;
                comptageAnnees = comptageAnnees + 1;
            }
            else
            {
                comptageMois = comptageMois + 1;
                nouvelleAnneeJanvier = false;
            }

            // Index 6 is the seventh label in mois.
            if (comptageMois == 6)
            {
                miAnneeJuin = true;
            }
            else
            {
                miAnneeJuin = false;
            }

            PrefabPanelSolidarite.UpdateLeTempsMouette();
    }

    public void showBullePause()
    {
        bullePause.SetActive(true);
    }

    public void showacceleromettre()
    {
        bullePause.SetActive(false);

        if (!accelerometrePanel.activeSelf)
        {
            accelerometrePanel.SetActive(true);
            PauseGameGestion.instance.forcedPause();
            // Alpha 0 hides the date behind the pause text without deactivating it; the year text
            // takes its RGB from the month text.
            texteDateGameObjectMois.color = new Color(texteDateGameObjectMois.color.r, texteDateGameObjectMois.color.g, texteDateGameObjectMois.color.b, 0);
            texteDateGameObjectAnnee.color = new Color(texteDateGameObjectMois.color.r, texteDateGameObjectMois.color.g, texteDateGameObjectMois.color.b, 0);
            textePause.SetActive(true);
        }
        else
        {
            accelerometrePanel.SetActive(false);
            PauseGameGestion.instance.forcedPlayIfGameWasntPausedBeforeThenStayPaused();
            textePause.SetActive(false);
            texteDateGameObjectMois.color = new Color(texteDateGameObjectMois.color.r, texteDateGameObjectMois.color.g, texteDateGameObjectMois.color.b, 1);
            texteDateGameObjectAnnee.color = new Color(texteDateGameObjectMois.color.r, texteDateGameObjectMois.color.g, texteDateGameObjectMois.color.b, 1);
        }
    }

    public void changespeed(int indexVitesse)
    {
        // This value is copied into GameItselfScript.dureeTour, the seconds each turn waits; an
        // index outside 0 to 2 leaves 1 second with every arrow white.
        float    vitChoisi = 1;
        Color32 jaune = new Color32(255,237,0, 255);//jaune
        Color32 blanc = new Color32(255, 255, 255, 255);

        flechevitesse1_1.color = blanc;
        flechevitesse2_1.color = blanc;
        flechevitesse2_2.color = blanc;
        flechevitesse3_1.color = blanc;
        flechevitesse3_2.color = blanc;
        flechevitesse3_3.color = blanc;

        switch (indexVitesse)
        {
            case 0:
                vitChoisi = 1;
                flechevitesse1_1.color = jaune;
                break;
            case 1:
                vitChoisi = 0.75f;
                flechevitesse2_1.color = jaune;
                flechevitesse2_2.color = jaune;
                break;
            case 2:
                vitChoisi = 0.5f;
                flechevitesse3_1.color = jaune;
                flechevitesse3_2.color = jaune;
                flechevitesse3_3.color = jaune;
                break;
            default:
                break;
        }

        // The turn coroutine reads dureeTour only when Update starts the next turn, so the new
        // speed applies from that turn on.
        GameItselfScript.instance.dureeTour = vitChoisi;
    }


}
