/*
 * Runs a paged tutorial and information panel. displayTexte writes the text for a numbered page,
 * in French or English depending on the system language, and stores that page number. closePanel
 * reads the stored number to pick the next step. Most pages lead to a fixed next page, and a few
 * lead to a chart-image step that closePanel sets up itself without any text. A page with no next
 * step destroys the panel and gives control back to the map and the pause manager. closePanel
 * turns the button off on each call, and each new page or chart step restarts a frame counter that
 * Update uses to turn it back on.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Runtime.CompilerServices;

/// <summary>
/// Besides references to its UI elements, the only state it keeps is the current page number, the
/// stored country name, the language string and the button delay counter. Each instance lives until
/// closePanel reaches its closing branch and destroys the panel's own GameObject, so a fresh
/// instance starts again from page number 0.
/// </summary>
public class panelInfosItselfScript : MonoBehaviour
{
    /// <summary>
    /// Receives every page's text. Some English strings carry rich-text color tags, so the Text
    /// component needs rich text on to show them as colors rather than as literal tags.
    /// </summary>
    public Text leTexte;

    public GameObject antiTouch;

    /// <summary>
    /// Its sprite is loaded by name through Resources.Load. displayTexte loads the happy sprite,
    /// and the chart branches of closePanel swap between the normal sprite and the sprite used
    /// during charts. displayTexte never resets it, so the last sprite set carries over to the
    /// following pages.
    /// </summary>
    public Image imageNounourse;

    /// <summary>
    /// Only anchorMax.y is ever changed: it goes to 1.25 while a chart step shows and back to 1.1
    /// when text resumes. x is copied from the current value each time, so horizontal anchoring is
    /// never touched.
    /// </summary>
    public RectTransform imageNounourserect;
    /// <summary>
    /// Activated only in the three chart steps (1001, 1002, 3002). It is deactivated again by the
    /// closePanel call that leaves each step, before the next text page is shown.
    /// </summary>
    public GameObject imagecourbeGameobject;
    /// <summary>
    /// Gets the chart sprite for each chart step. Steps 1001 and 3002 pick it by language, and step
    /// 1002 uses one sprite for every language.
    /// </summary>
    public Image imagecourbe;

    /// <summary>
    /// Never hidden here, only made non-interactable. It stays visible but ignores taps from each
    /// closePanel call until the Update counter turns it back on.
    /// </summary>
    public Button boutonGameObj;

    /// <summary>
    /// Refreshed from Application.systemLanguage on every displayTexte call. Only the exact enum
    /// name "French" selects the French strings, and every other system language gets the English
    /// ones.
    /// </summary>
    string langage = string.Empty;
    string nomdupayschoisi = string.Empty;

    /// <summary>
    /// Page 17 shows this high-score button and page 108 hides it. Every other page leaves its
    /// active state as it was.
    /// </summary>
    public GameObject boutonSHowHighScore;
    public Text boutonSHowHighScoreTexte;
    /// <summary>
    /// Page 108 is the only page in this file that activates this retry button, and no page here
    /// deactivates it. Its label is set by pages 17 and 108.
    /// </summary>
    public GameObject boutonRetry;
    public Text boutonRetryTexte;
    /// <summary>
    /// Relabelled only by pages 17 and 108, where it becomes a mode choice or a yes answer. Other
    /// pages keep whatever label was set last.
    /// </summary>
    public Text boutonOKTexte;

    private bool modequeteEnclenched;

    /// <summary>
    /// The current page or step number. displayTexte writes it, and closePanel also writes it
    /// directly for the chart steps 1001, 1002 and 3002, which have no text case.
    /// boutonRetryClicked writes it too. The default value 0 has no branch in closePanel, so
    /// closing before any page was shown goes straight to the closing branch.
    /// </summary>
    private int chiffreOpenPanelActuel;

    /// <summary>
    /// While this flag is true, Update counts frames in compteurupdates. The flag and the counter
    /// are always reset together, so a restarted delay always waits the full count.
    /// </summary>
    private bool faitapparaitrebouton;
    private int compteurupdates;

    /// <summary>
    /// closePanel calls this first, so the button is off while the next step is being set up.
    /// displayTexte does not call it, so a page opened from outside keeps the button's current
    /// state until the delay ends and forces it on.
    /// </summary>
    private void disappearBouton()
    {
        boutonGameObj.interactable = false;
    }

    /// <summary>
    /// Starts or restarts the delay instead of turning the button on at once. A second call before
    /// the delay runs out sets the count back to zero, so the button comes back eleven frames after
    /// the latest call.
    /// </summary>
    private void appaearBBoutonLaunchTimer()
    {
        faitapparaitrebouton = true;
        compteurupdates = 0;
    }

    /// <summary>
    /// Ends the delay: turns the button on and clears the flag, so Update stops counting until the
    /// next launch.
    /// </summary>
    private void appaearBBouton()
    {
        boutonGameObj.interactable = true;
        faitapparaitrebouton = false;
        compteurupdates = 0;
    }

    /// <summary>
    /// The delay is counted in rendered frames, not seconds. Eleven frames last about 0.18 s at 60
    /// frames per second and about 0.37 s at 30.
    /// </summary>
    void Update()
    {
        if (faitapparaitrebouton)
        {
            compteurupdates++;
            // The counter is incremented before the test, so it reads 1 on the first frame after a
            // launch. The test first passes at 11, on the eleventh Update.
            if (compteurupdates > 10)
            {
                appaearBBouton();

            }
        }

    }

    /// <summary>
    /// One step of a state machine keyed on chiffreOpenPanelActuel. A matched number either calls
    /// displayTexte for the next page, which stores the new number, or sets up a chart step and
    /// stores 1001, 1002 or 3002 itself. Unmatched numbers end the panel. Example: closing page 7
    /// shows chart 1001, then pages 18 and 19, then chart 1002, then page 20; closing page 20
    /// destroys the panel.
    /// </summary>
    public void closePanel()
    {
        // Turns the button off before branching. Every branch that does not close the panel
        // restarts the delay, either through displayTexte or by calling appaearBBoutonLaunchTimer
        // directly, so the button comes back after eleven frames.
        disappearBouton();

        // Leaving the first chart step undoes what the page 7 branch set up: the chart is hidden
        // and the top anchor goes from 1.25 back to 1.1.
        if (chiffreOpenPanelActuel == 1001)
        {

            imagecourbeGameobject.SetActive(false);

            imageNounourserect.anchorMax = new Vector2(imageNounourserect.anchorMax.x, 1.1f);

            // The normal sprite has to be set here, because displayTexte(18) gets nounourshappy
            // false and so keeps the chart-step sprite otherwise.
            imageNounourse.sprite = Resources.Load<Sprite>("nounoursnormal");

            displayTexte(18); //fin tableau là continue
        }
        else if (chiffreOpenPanelActuel == 18)
        {

            // Page 18 leads to page 19, and page 19 leads into the second chart step.
            displayTexte(19);

        }
        else if (chiffreOpenPanelActuel == 19)
        {
            // The chart step stores its own number because no displayTexte call runs for it. The
            // next closePanel call then takes the 1002 branch.
            chiffreOpenPanelActuel = 1002;

            // The text is emptied so that during this step only the chart and the sprite show.
            leTexte.text = string.Empty;

            imageNounourserect.anchorMax = new Vector2(imageNounourserect.anchorMax.x, 1.25f);

            // This chart sprite is loaded for every language, unlike the chart sprites in the page
            // 7 and page 302 branches.
            imagecourbe.sprite = Resources.Load<Sprite>("tableau2");

            imageNounourse.sprite = Resources.Load<Sprite>("nounoursSavante");

            imagecourbeGameobject.SetActive(true);

            // Needed because this branch skips displayTexte. Without it the button would stay off
            // after disappearBouton, and the panel could not be moved on with it.
            appaearBBoutonLaunchTimer();
        }
        else if (chiffreOpenPanelActuel == 1002)
        {

            // Leaving the second chart step takes the same restoring steps as the 1001 branch. It
            // then shows page 20, which has no branch of its own, so closing page 20 ends the
            // panel.
            imagecourbeGameobject.SetActive(false);

            imageNounourserect.anchorMax = new Vector2(imageNounourserect.anchorMax.x, 1.1f);

            imageNounourse.sprite = Resources.Load<Sprite>("nounoursnormal");

            displayTexte(20);
        }
        else if (chiffreOpenPanelActuel == 7)
        {
            // Reads the language locally instead of using langage. Both come from
            // Application.systemLanguage, so they match.
            string langue = Application.systemLanguage.ToString();

            // The number 1001 makes the next close take the branch that hides the chart and
            // resumes at page 18.
            chiffreOpenPanelActuel = 1001;

            leTexte.text = string.Empty;

            imageNounourserect.anchorMax = new Vector2(imageNounourserect.anchorMax.x, 1.25f);

            // French gets its own chart sprite. Every other language gets the English sprite,
            // which the page 302 branch also uses.
            if (langue == "French")
            {
                imagecourbe.sprite = Resources.Load<Sprite>("tableau");
            }
            else
            {
                imagecourbe.sprite = Resources.Load<Sprite>("tableauEnglish");
            }

            imageNounourse.sprite = Resources.Load<Sprite>("nounoursSavante");

            imagecourbeGameobject.SetActive(true);

            appaearBBoutonLaunchTimer();
        }
        else if (chiffreOpenPanelActuel == 100)
        {
            // Pages 100, 201 and 202 form one chain. Page 202 has no branch, so closing it ends
            // the panel.
            displayTexte(201);
        }
        else if (chiffreOpenPanelActuel == 201)
        {
            displayTexte(202);
        }
        else if (chiffreOpenPanelActuel == 101)
        {
            // The chain runs 101, 301, 302, chart step 3002, 303, 304, 305. Closing page 305 ends
            // the panel.
            displayTexte(301);
        }
        else if (chiffreOpenPanelActuel == 301)
        {
            displayTexte(302);
        }
        else if (chiffreOpenPanelActuel == 302)
        {
            string langue = Application.systemLanguage.ToString();

            // Third chart step. The 3002 branch below undoes it before showing page 303.
            chiffreOpenPanelActuel = 3002;

            leTexte.text = string.Empty;

            imageNounourserect.anchorMax = new Vector2(imageNounourserect.anchorMax.x, 1.25f);

            if (langue == "French")
            {
                // The French sprite here differs from the one the page 7 branch loads, while the
                // non-French sprite is the same in both branches.
                imagecourbe.sprite = Resources.Load<Sprite>("tableauSansVousEtesIci");
            }
            else
            {
                imagecourbe.sprite = Resources.Load<Sprite>("tableauEnglish");
            }

            imageNounourse.sprite = Resources.Load<Sprite>("nounoursSavante");

            imagecourbeGameobject.SetActive(true);

            appaearBBoutonLaunchTimer();
        }
        else if (chiffreOpenPanelActuel == 3002)
        {

            imagecourbeGameobject.SetActive(false);

            imageNounourserect.anchorMax = new Vector2(imageNounourserect.anchorMax.x, 1.1f);

            imageNounourse.sprite = Resources.Load<Sprite>("nounoursnormal");

            displayTexte(303);
        }
        else if (chiffreOpenPanelActuel == 303)
        {
            displayTexte(304);
        }
        else if (chiffreOpenPanelActuel == 304)
        {
            displayTexte(305);
        }
        else if (chiffreOpenPanelActuel == 102)
        {
            // The chain runs 102, 400, 401, 402, and then the panel ends.
            displayTexte(400);
        }
        else if (chiffreOpenPanelActuel == 400)
        {
            displayTexte(401);
        }
        else if (chiffreOpenPanelActuel == 401)
        {
            displayTexte(402);
        }
        else if (chiffreOpenPanelActuel == 103)
        {
            // The chain runs 103, then 500 to 505 in order. Closing page 505 ends the panel.
            displayTexte(500);
        }
        else if (chiffreOpenPanelActuel == 500)
        {
            displayTexte(501);
        }
        else if (chiffreOpenPanelActuel == 501)
        {
            displayTexte(502);
        }
        else if (chiffreOpenPanelActuel == 502)
        {
            displayTexte(503);
        }
        else if (chiffreOpenPanelActuel == 503)
        {
            displayTexte(504);
        }
        else if (chiffreOpenPanelActuel == 504)
        {
            displayTexte(505);
        }
        else if (chiffreOpenPanelActuel == 104)
        {
            // The chain runs 104, 600, 601, 602, and then the panel ends.
            displayTexte(600);
        }
        else if (chiffreOpenPanelActuel == 600)
        {
            displayTexte(601);
        }
        else if (chiffreOpenPanelActuel == 601)
        {
            displayTexte(602);
        }
        else if (chiffreOpenPanelActuel == 109)
        {
            // 109 and 9783 both lead to page 17. displayTexte has no case for either number, so
            // showing them directly gives the default text, and the next close moves on to page
            // 17.
            displayTexte(17);
        }
        else if (chiffreOpenPanelActuel == 9783)
        {
            displayTexte(17);
        }
        else
        {
            // The closing branch. It catches every number not matched above, for example pages 1
            // to 6, 8 to 17, 20 and 21, the last page of each chain, and the number set by
            // boutonRetryClicked.
            if (chiffreOpenPanelActuel == 17)
            {

                // Only page 17 sets countrySelection and calls deactivatesAllButtons with true on
                // its way out.
                MapColoredClickable.countrySelection = true;

                GameItselfScript.instance.deactivatesAllButtons(true);
            }

            // Page 108 and the number 1939 pass false. The other way out of page 108,
            // boutonRetryClicked, passes true after closePanel returns, so the two exits from page
            // 108 pass opposite arguments.
            if (chiffreOpenPanelActuel == 108 || chiffreOpenPanelActuel == 1939)
            {

                GameItselfScript.instance.deactivatesAllButtons(false);

            }

            // Reverses the mapInteractable = false that every displayTexte call sets.
            MapColoredClickable.relaunchMapInteractable();

            // Unity's Destroy takes effect at the end of the current frame, so the pause call
            // below, and any code the caller runs after closePanel, still run normally.
            Destroy(gameObject);

            PauseGameGestion.instance.forcedPlayIfGameWasntPausedBeforeThenStayPaused();
        }
    }

    /// <summary>
    /// Shows page numeroPage and stores it as the current page. nomdupays is stored on every call,
    /// so a call without it empties the stored name, and only page 108 uses the name. nounourshappy
    /// only swaps in the happy sprite. If it is false the sprite stays as it was.
    /// </summary>
    public void displayTexte(int numeroPage, bool nounourshappy = false, string nomdupays = "")
    {
        nomdupayschoisi = nomdupays;

        // Restarts the eleven-frame delay on every page, even when the caller did not turn the
        // button off first.
        appaearBBoutonLaunchTimer();

        // Set on every page, so the map behind the panel stays non-interactable until the closing
        // branch of closePanel calls relaunchMapInteractable.
        MapColoredClickable.mapInteractable = false;

        langage = Application.systemLanguage.ToString();

        if (nounourshappy == true)
        {

            imageNounourse.sprite = Resources.Load<Sprite>("nounourseHappypng");
        }

        // Stored before the switch, so a number with no case is still kept. The next closePanel
        // call then routes on that number even though only the default text showed.
        chiffreOpenPanelActuel = numeroPage;

        // Apart from text, only four pages change anything else. Page 3 sets a flag on the game
        // singleton, page 106 calls the date singleton, and pages 17 and 108 change button
        // visibility and labels. Pages 8, 9, 11, 17, 100 and 202 read level data but change
        // nothing with it.
        switch (numeroPage)
        {

            case 1:

                if (langage == "French")
                {
                    Debug.Log("french");
                    leTexte.text = "Enfin vous voilà.\nNous sommes en 1850, le début de l'ère industrielle. Il faut aider les humains à s'alimenter en énergie <color=#08FF00FF>verte</color>. Sans votre intervention, je crains qu'ils ne fassent n'importe quoi. Rendez-vous sur l'arbre des compétences en touchant le bouton 'science'.";
                }
                else
                {
                    leTexte.text = "Here you are. This is year 1850 and we have to enlight humanity with <color=#08FF00FF>green</color>,<color=#08FF00FF> renewable energy</color>. Without your help, I guess humankind will selfishly destroy my ice fields. Go to the science tree by clicking on 'Science'.";
                }


                break;
            case 2:
                if (langage == "French")
                {
                    leTexte.text = "Vous avez juste assez d'argent pour apprendre à chercher du charbon. Pas terrible car cela pollue beaucoup... Mais il faut commencer par cela.";
                }
                else
                {
                    leTexte.text = "Well. We've got just enough of the game's money to learn to dig coal. But ... Wait ... is that even a good idea ?";
                }


                break;
            case 3:

                if (langage == "French")
                {
                    leTexte.text = "Cette ressource va nous permetre de nous enrichir.\nRetournez sur la carte pour aider les humains à l'exploiter et revenez ici quand vous en aurez les moyens, pour débloquer de nouvelles énergies";
                }
                else
                {
                    leTexte.text = "Right... This resource is now unlocked, we shall use it to make some coins.\nReturn on the map page but remember to come back here to unlock renewable energies";
                }

                // The flag is set when page 3 is shown, not when it is closed.
                GameItselfScript.instance.readyToDiffuseTutorialScreen = true;

                break;
            case 4:
                if (langage == "French")
                {
                    leTexte.text = "Touchez les pays pour voir quelles ressources y sont exploitables. Si vous ne savez pas où chercher, le fil d'information vous donnera des indications.";
                }
                else
                {
                    leTexte.text = "Tap countries to watch their resources. The news feed will give you support to find some spots.";
                }


                break;
            case 5:
                if (langage == "French")
                {
                    leTexte.text = "Pas de chance, ce pays n'a pas de ressource fossile. Cherchez ailleurs ou découvrez de nouvelles énérgies dans l'arbre des sciences";
                }
                else
                {
                    leTexte.text = "Bad luck, this country doesn't have any resource. Dig somewhere else or uncover new technologies on the science tree.";
                }


                break;
            case 6:

                if (langage == "French")
                {
                    leTexte.text = "Ce pays a bien une ressource de charbon. Cliquez dessus pour lancer la production.";
                }
                else
                {
                    leTexte.text = "This country has indeed a source of coal. Tap on it, then activate it, to launch its production";
                }


                break;
            case 10:

                if (langage == "French")
                {
                    leTexte.text = "La production de cette mine est lancée. Son produit va etre partagé entre les pays du plus riche au moins riche. Retournez sur la carte pour voir le temps faire son oeuvre";
                }
                else
                {
                    leTexte.text = "The production of that mine has been launched. The coal will now be shared between countries according to their rank. Return on map screen to let the time go by";
                }


                break;
            case 7:

                if (langage == "French")
                {
                    leTexte.text = "Wow, les humains sont en crise. La production d'énergie polluante a atteint un pic. ";
                }
                else
                {
                    leTexte.text = "Wow, humans are in crisis. Fossile production has reached a peak. If the growth do not come back, white cities will disappear as they appeared, silently. Beware of wars which could destroy my beloved green cities";
                }


                break;
            case 8:

                // One green city already exists when this page shows, so the number left is the
                // level's required count minus one. For a level that requires 5, the text says 4.
                int restant = uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) - 1;

                if (langage == "French")
                {
                    leTexte.text = "Une première ville verte est apparue ! Il ne vous en reste plus que " + restant + " à faire apparaitre avant que je ne vous parle d'autres types de responsabilités.";
                }
                else
                {
                    leTexte.text = "Hurray, a first green city has appeared ! But we still need at last " + restant + " of them before we talk about your other responsibilities";
                }

                break;
            case 9:

                if (langage == "French")
                {
                    // The required count and the target country are both looked up for the level
                    // chosen on the difficulty screen, once for each use in the sentence.
                    leTexte.text = "Vous avez atteint les " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " villes vertes, bravo !\nMais pour gagner la partie il ne faut plus qu'il reste une seule ville polluante sur la carte";

                    // An empty country name means the level has no country that must finish first,
                    // so the sentence just ends with an exclamation mark.
                    if (uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) != string.Empty)
                    {

                        leTexte.text += " et " + uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) + " doit etre la 1ere puissance mondiale à la fin !";

                    }
                    else
                    {

                        leTexte.text += " !";
                    }
                }
                else
                {
                    leTexte.text = "You reached " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " cities lightened with renewable, green, energy. Bravo ! Keep them above this number. Now, if you wish to win, all the white cities must disappear";
                    if (uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) != string.Empty)
                    {

                        leTexte.text += " and " + uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) + " must be 1st at the end!";

                    }
                    else
                    {

                        leTexte.text += "!";
                    }
                }


                break;
            case 11:

                if (langage == "French")
                {
                    leTexte.text = "Pour gagner cette partie, terminez avec " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " villes alimentées en énergies renouvelables et faites en sorte que " + uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) + " termine 1ére puissance mondiale.";
                }
                else
                {
                    leTexte.text = "To win that level, try to finish with " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " green lightened cities, and " + uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) + " 1st world power. Check out the rank panel regularly if you want to win !";
                }


                break;
            case 12:

                if (langage == "French")
                {
                    leTexte.text = "Deux astuces : pendant les phases de crise, les pays les plus riches ont plus de chances de tomber en guerre et ceux qui disposent encore de ressources en production limitent leur chances de tomber en guerre";
                }
                else
                {
                    leTexte.text = "A little tip : when there is a crisis, the richest countries are more likely to go to war. Another one : the countries which still have resources in production have less chances to go to war";
                }


                break;
            case 13:

                if (langage == "French")
                {
                    leTexte.text = "Un pays vient de subir une guerre et ses conséquences : Une part aléatoire de ses richesses et de ses installations en énergies renouvelables a été détruite";
                }
                else
                {
                    leTexte.text = "A country just suffered a war and its consequences : A random part of its wealth and green devices has been destroyed";
                }


                break;
            case 14:

                if (langage == "French")
                {
                    leTexte.text = "Parmi les nouvelles compétences débloquables dans ce level se trouve le fond de solidarité humaine. Il permet de lancer une réparation instantanée des dégats subis par les ouragans et d'amnistier toutes les guerres en cours. Cela devrait vous etre utile...";
                }
                else
                {
                    leTexte.text = "At this level, you'll find in the science tree, the 'human solidarity plan'. With it, you can declare amnesty on all running wars and heal instantly the catastrophies done by hurricanes.";
                }


                break;
            case 15:

                if (langage == "French")
                {
                    leTexte.text = "Certains pays sont handicapés dans leur développement, par le climat. Une nouvelle compétence va vous permettre d'améliorer l'efficacité énergetique des chauffages et de l'isolation thermique. N'oubliez pas de la débloquer.";
                }
                else
                {
                    leTexte.text = "Rude climate may be a disadvantage for countries. A new skill unlockable in the science tree has been added to upgrade heaters and thermal insulation in cold and very cold countries.";
                }


                break;
            case 16:

                if (langage == "French")
                {
                    leTexte.text = "Bravo, le pays que vous deviez faire terminer 1er est arrivé en tete ! Lorsque c'est le cas, vous gagnez un peu plus de monnaie chaque année";
                }
                else
                {
                    leTexte.text = "Congratulations, the country you had to make first world power has reached the summit. When it's like this, you win a bit more coins each years";
                }


                break;
            case 17:

                // Page 17 shows the high-score button and relabels the OK and retry labels as the
                // two mode choices. The retry button's own active state is left unchanged.
                boutonSHowHighScore.SetActive(true);

                if (langage == "French")
                {

                    boutonOKTexte.text = "Mode normal";
                    boutonRetryTexte.text = "Mode défi du jour";

                    boutonSHowHighScoreTexte.text = "High Score";

                    leTexte.text = "Le mode libre vous permet de jouer avec le maximum de compétences débloquables pour battre le record mondial via google play games ! (" + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " villes vertes minimum). Deux modes possibles : le défi du jour avec un pays imposé, ou le mode normal où vous choisissez votre pays.";
                }
                else
                {
                    boutonSHowHighScoreTexte.text = "High Score";

                    boutonOKTexte.text = "Normal mode";
                    boutonRetryTexte.text = "daily task !";

                    leTexte.text = "Free mode lets you manage a maximum of skills in the science tree to beat your own score and the world's better score (minimum " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " green cities). Two modes are available : the daily task where a specific country must win or the normal mode in which you choose your country";
                }


                break;
            case 18:

                if (langage == "French")
                {
                    leTexte.text = "Une crise, c'est moins de villes blanches, moins de revenus et l'apparition de guerres qui peuvent détruire vos villes vertes ! ";
                }
                else
                {
                    leTexte.text = "A crisis means less white cities, less coins and the occurence of wars which could destroy your green cities. ";
                }


                break;
            case 19:

                if (langage == "French")
                {
                    leTexte.text = "Vous pouvez essayer de faire remonter la production et sortir de la crise, en activant rapidement de nouvelles mines.";
                }
                else
                {
                    leTexte.text = "You can try to save the world from crisis by launching new mines productions.";
                }


                break;
            case 20:
                if (langage == "French")
                {
                    leTexte.text = "La courbe de production peut etre suivie sous le bouton 'production de combustible'. Surveillez la de près!";
                }
                else
                {
                    leTexte.text = "The production curve can be followed on the 'fossile production' button.";
                }


                break;
            case 21:
                if (langage == "French")
                {
                    leTexte.text = "Voici l'endroit où suivre l'évolution de la courbe de production des matières fossiles (charbon, pétrole, gaz). La ligne jaune est la somme des lignes blanches, qui représentent chacune une mine que vous avez mis en production. Si la courbe descend, vous etes en crise.";
                }
                else
                {
                    leTexte.text = "Here's the place to follow the fossile production growth curve. The yellow line is the sums of the white lines which represent the mines you've activated. If the yellow curve decreases, the world is in crisis.";
                }


                break;
            case 100:

                if (langage == "French")
                {
                    // The sentence about the target country is added only when the level names
                    // one.
                    leTexte.text = "Le but du jeu est d'atteindre 0 ville blanche et " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " villes vertes, éclairées avec de l'énergie renouvelable.";
                    if (uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) != string.Empty)
                    {

                        leTexte.text += " Vous devez aussi faire en sorte que " + uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) + " finisse 1ere puissance mondiale";

                    }
                }
                else
                {
                    leTexte.text = "The goal of the game is to have 0 white city and " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " green cities, enlightened with renewable energies.";
                    if (uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) != string.Empty)
                    {

                        leTexte.text += " You also must make " + uneDifficulteClasseScript.returnPaysQuiDoitGagnerSelonLevel(difficultyScreenScript.levelChoisi) + " 1st world rank ";

                    }
                }


                break;
            case 201:

                if (langage == "French")
                {
                    leTexte.text = "Pour y parvenir, creuser des mines de matières fossiles en surveillant leur courbe de production. En vous enrichissant, vous découvrirez des énergies renouvelables que les pays construiront automatiquement s'ils sont suffisament riches et s'ils disposent des atouts nécessaires (vent, soleil, riviéres ...) ";
                }
                else
                {
                    leTexte.text = "To win, dig and activate mines and keep watching the production curve to avoid any premature crisis. While you gain coins, you'll discover on the science tree ways to make renewable energies. The countries will build these renewable devices automaticaly, if they have enough wealth and enough rivers, wind or sun.";
                }


                break;
            case 202:

                if (langage == "French")
                {
                    leTexte.text = "Une fois atteint les " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " villes vertes, il faudra mettre un terme à l'utilisation des ressources fossiles polluantes et limitées.  Vous allez donc plonger dans la crise ! Surveillez les pays qui tombent en guerre et tentez de protéger ceux qui ont le plus de villes vertes.";
                }
                else
                {
                    leTexte.text = "Once you've reached the " + uneDifficulteClasseScript.returnNbVillesVertesObligatoiresSelonLevel(difficultyScreenScript.levelChoisi) + " green cities, you will have to face crisis because polluting white cities, lightned with limitated resources, must disappear. You will have to face crisis and protect the greener countries from wars.";
                }


                break;
            case 101:
                if (langage == "French")
                {
                    leTexte.text = "Les ressources fossiles utilisables dans le jeu sont le charbon, le pétrole et le gaz. Vous pouvez les découvrir dans l'arbre des compétences puis activer les mines présentes dans les pays. Pour trouver une mine, cherchez sur la carte, attendez que le fil d'information vous l'indique ou utilisez votre mémoire !";
                }
                else
                {
                    leTexte.text = "Fossiles resources are coal, oil and gas. You can discover them on the science tree, then activate the mines in the countries. To find a spot, you can search on your own, wait for an hint from the news feed or simply by using your memory.";
                }


                break;
            case 301:

                if (langage == "French")
                {
                    leTexte.text = "Le prix d'activation d'une mine dépend de la richesse du pays dans laquelle elle se trouve. Les plus grandes mines durent plus longtemps et contiennent plus de ressource";
                }
                else
                {
                    leTexte.text = "The production launch cost depends on the wealth of the country where is the mine. There are small and bigger mines, with less or more resources in them. Bigger ones will last longer and contain more resources.";
                }


                break;
            case 302:

                if (langage == "French")
                {
                    leTexte.text = "Une fois une mine activée, celle ci va passer par 3 phases : 1. période de croissance de la production, 2. une période de pic  3. une période de décroissance de la production jusqu'à l'arret total de la mine.";
                }
                else
                {
                    leTexte.text = "Once a mine is activated, its production will go through 3 steps : 1.growth of production, 2. peak,  3. decline to the end of the mine (when its production fall down to 0)";
                }


                break;
            case 303:

                if (langage == "French")
                {
                    leTexte.text = "Le produit d'une mine est partagé avec le monde entier, selon l'ordre d'importance des pays au classement. Les pays assez riches pour se procurer de l'énergie vont grandir, à raison d'une nouvelle ville par mois.";

                }
                else
                {
                    leTexte.text = "The resource you get from a mine will be shared bewteen the countries according to their wealth. The countries rich enough to get resources will start to enlight cities. Maximum one par month";

                }


                break;
            case 304:

                if (langage == "French")
                {
                    leTexte.text = "Plus vous avez de mines actives au meme moment et plus les plus petits pays peuvent avoir accés à l'énergie. En revanche, si vous mettez peu d'énergie en jeu au meme moment, seul les plays les plus riches prendront leur part";

                }
                else
                {
                    leTexte.text = "The more activated mines you have, the bigger is the volume of energy that flows to the countries. If you decide to activate a small number of mines at a time, only the richest countries will get a share.";

                }


                break;
            case 305:

                if (langage == "French")
                {
                    leTexte.text = "Cumulez les mines en production pour faire en sorte que la courbe générale soit en croissance quand vous en avez besoin et en décroissance quand vous le voulez ! La courbe de production est accessible depuis le bouton 'production de combustible' sur la page carte.";

                }
                else
                {
                    leTexte.text = "Cumulate the production of several mines to have a nice growing curve when needed and stop activating new productions when you feel it's time to get ride of those white cities. You can watch the production curve by clicking on 'fossile production' from the map screen.";

                }


                break;
            case 102:

                if (langage == "French")
                {
                    leTexte.text = "Les installations qui générent de l'énergie verte, renouvelable, sont débloquables depuis l'arbre des technologies. Il s'agit de l'énergie éolienne, solaire, hydraulique ... ";
                }
                else
                {
                    leTexte.text = "The devices which generate green, renewable energies are unlockable in the science tree. You'll find hydro, solar and wind energies.";
                }


                break;
            case 400:

                if (langage == "French")
                {
                    leTexte.text = "Une fois qu'une technologie est débloquée dans l'arbre des compétences, les pays qui ont assez d'argent pour se les offrir le feront, à raison d'une ou deux construction par an, et dans la limite de leur compatibilité avec cette énergie (par exemple un pays qui n'a pas de fleuve ne pourra pas installer de barrages.)";
                }
                else
                {
                    leTexte.text = "Once a green energy has been unlocked, countries which have enough wealth will build at the speed of one or two devices each year. They are able to build them only if they have the natural resource to do so (for instance a country with no river won't be able to build dams)";
                }


                break;
            case 401:

                if (langage == "French")
                {
                    leTexte.text = "Chaque fiche de pays indique en haut à droite, ses atouts en matière d'énergie renouvelables. Par exemple la chine à beaucoup de fleuves, elle peut donc avoir beaucoup plus d'énergie hydraulique qu'un plus petit pays.";
                }
                else
                {
                    leTexte.text = "Every country screen display on its header, its skills in all the renewable fields. For instance China has a lot of rivers so chinese will be able to build much more dams than a smaller country.";
                }


                break;
            case 402:

                if (langage == "French")
                {
                    leTexte.text = "Une fois des installations renouvelables construites par un pays, des lumières vertes s'allument. Ces villes ne dépendent pas de la courbe de croissance des matières fossile, elles peuvent donc survivre à une crise. En revanche elles sont destructibles par les guerres et les ouragans.";
                }
                else
                {
                    leTexte.text = "Once green devices have been built, green lights will appear on the builder countries. These green lights won't suffer the decreases of the fossile production curve but they can be destroyed by wars and hurricanes.";
                }


                break;
            case 103:

                if (langage == "French")
                {
                    leTexte.text = "Les pays sont classés par ordre de richesse. Vous pouvez consulter la liste dans le bouton 'classement' accessible depuis la page carte.";
                }
                else
                {
                    leTexte.text = "Countries are ordered by wealth. You can watch the list by clicking on 'Ranking' on the map page";
                }


                break;
            case 500:

                if (langage == "French")
                {
                    leTexte.text = "Le classement permet de répartir les ressources fossiles trouvables dans le monde : le plus riche se sert le premier, et ainsi de suite.";
                }
                else
                {
                    leTexte.text = "Fossiles resources are shared by the countries wealth. Countries are served from the richest to the poorest (which could actually get nothing)";
                }


                break;
            case 501:

                if (langage == "French")
                {
                    leTexte.text = "Quelques techniques pour faire monter un pays au classement : \n1. lui faire activer des mines. les mines apportent un revenu au pays (noté par exemple ▲5 dans la fiche du pays)";
                }
                else
                {
                    leTexte.text = "To make a country wealthier, there are several tips :\n1. Activate mines on it. Mines get a revenue to the country (written for instance ▲5 on the country's screen)";
                }


                break;
            case 502:

                if (langage == "French")
                {
                    leTexte.text = "2. Lors des crises, éviter de sauver les pays plus riches que lui (ils écoperont d'une pénalité)";
                }
                else
                {
                    leTexte.text = "2. When there's a crisis, do not save wealthier countries";
                }


                break;
            case 503:

                if (langage == "French")
                {
                    leTexte.text = "3. lorsqu'un gan s'approche d'un pays plus riche, éviter de lancer le fond de solidarité.";
                }
                else
                {
                    leTexte.text = "3. When an hurricane goes through a wealthier country, do not activate the solidarity plan";
                }


                break;
            case 504:

                if (langage == "French")
                {
                    leTexte.text = "4. les plus grands pays sont moins limitées en taille et en population et peuvent donc atteindre des richesses bien plus élevés que les plus petits pays, moins peuplés.";
                }
                else
                {
                    leTexte.text = "4. Bigger countries, in size and in population are meant to be much more wealthy than smaller countries if they continue to grow.";
                }


                break;
            case 505:

                if (langage == "French")
                {
                    leTexte.text = "5. Surveillez aussi le nombre de villes vertes. Lorsqu'une crise intervient, si un pays plus riche dispose de moins de villes vertes que le pays que vous protégez, vous terminerez surement devant lui !";
                }
                else
                {
                    leTexte.text = "5. watch out the number of green cities. When ther's a crisis, if the wealthier country has got less green cities, your less wealthy country will surely overtake its place";
                }


                break;
            case 104:
                if (langage == "French")
                {
                    leTexte.text = "C'est simple : plus vous utilisez des ressources fossiles (charbon, pétrole, gaz), plus vous polluez.";
                }
                else
                {
                    leTexte.text = "Simple : the more you burn fossile resources, the more you pollute atmosphere.";
                }


                break;
            case 600:
                if (langage == "French")
                {
                    leTexte.text = "Le charbon et le pétrole polluent de la meme façon. Le gaz pollue un peu moins";
                }
                else
                {
                    leTexte.text = "Coal and oil pollutes as much as the other. Gas pollute a bit less.";
                }


                break;
            case 601:
                if (langage == "French")
                {
                    leTexte.text = "Plus vous polluez, plus la température monte et plus les ouragans sont puissants.";
                }
                else
                {
                    leTexte.text = "The more you pollute atmosphere, the more temperature increases and the hurricanes become more violent";
                }


                break;
            case 602:
                if (langage == "French")
                {
                    leTexte.text = "Il n'y a que deux façons d'éviter les dégats d'un ouragan : 1. Essayez de lancer le fond de solidarité (une compétence débloquable dans l'arbre des sciences) ou 2. éviter de polluer !";
                }
                else
                {
                    leTexte.text = "There's not much possibilities to avoid the consequences of an hurricane : 1. try to launch the human solidarity plan on time (a skill you'll be able to unlock) or 2. do just not pollute !";
                }


                break;
            case 105:
                if (langage == "French")
                {
                    leTexte.text = "Dans cette partie, le pays que vous devez faire gagner part avec un handicap : il est plus petit (en taille et en population) que d'autres pays qui risquent de le doubler. Pour gagner, mieux vaut ne pas favoriser ses challengers.";
                }
                else
                {
                    leTexte.text = "In this level, you must win with a rather small country which could be overtaken by bigger, much populated countries. Little tip : try not to boost its challengers.";
                }


                break;
            case 106:
                // Page 106 calls showBullePause on the date singleton before writing its text.
                DateJeuScript.instance.showBullePause();
                if (langage == "French")
                {
                    leTexte.text = "Astuce : arrétez ou accélerez le temps ! Lors d'une crise, il peut etre utile de faire une pause pour prendre le temps de bien peser certaines décisions. Cliquez sur la date en bas à droite pour faire une pause.";
                }
                else
                {
                    leTexte.text = "Tip : Did you know you could pause the time ? Click on the date on the bottom right of the screen. It can be very handy when in crisis, you have to take touchy decisions.";
                }


                break;
            case 107:
                if (langage == "French")
                {
                    leTexte.text = "Ce pays dispose de ressources mais leur mise en production coute cher. Si vous devez faire attention à votre porte-monnaie, peut etre vaudrait-il mieux chercher dans des pays plus développés où l'investissement de départ est moins cher qu'ici";
                }
                else
                {
                    leTexte.text = "This country got indeed an activable mine. But its activation is quite expensive. If you are short on coins, you could search for less expensive mines in some more developed countries.";
                }


                break;
            case 108:

                // Page 108 swaps the extra buttons: the high-score button is hidden, the retry
                // button is shown, and both labels become yes and no answers to the country
                // question.
                boutonSHowHighScore.SetActive(false);
                boutonRetry.SetActive(true);

                if (langage == "French")
                {

                    boutonOKTexte.text = "Oui";
                    boutonRetryTexte.text = "Non";


                    leTexte.text = "Confirmez-vous vouloir jouer avec " + nomdupayschoisi + " première puissance mondiale ? (vous gagnez un peu plus d'argent chaque année quand ce pays est premier et vous ne pouvez gagner que si ce pays est bien premier à la fin.)";
                }
                else
                {
                    boutonOKTexte.text = "Yes";
                    boutonRetryTexte.text = "No";

                    leTexte.text = "Do you confirm you want to play with " + nomdupayschoisi + " first world power ?  (you win a bit more money each years when this country is 1st and you can only win if it remains first at the end of the game.)";
                }


                break;
            case 110:
                if (langage == "French")
                {
                    leTexte.text = "Pourquoi continuer de polluer ? Maintenant que vous avez atteint l'objectif en ville vertes, il faut faire disparaitre les villes blanches ! N'activez plus de mines et n'ayez pas peur de plonger dans la crise en protégeant du mieux que possible les pays possédant des villes vertes !";
                }
                else
                {
                    leTexte.text = "Why would we pollute more? Now that you've reached the right amount of green cities, you have to make the white cities disappear ! Do not activate mines anymore. Dive into crisis and protect as much as you can the countries with green cities !";
                }


                break;

            // closePanel sets the numbers 1001, 1002 and 3002 directly and never shows them
            // through this method, so passing one of them here would only show the default text.
            default:

                leTexte.text = "Default";

                break;
        }
    }

    /// <summary>
    /// Stores a number that has no closePanel branch, so closePanel goes straight to the closing
    /// branch: the map becomes interactable again, the panel is destroyed and the pause manager is
    /// called. Unlike leaving through page 17, countrySelection is not set.
    /// </summary>
    public void boutonRetryClicked()
    {

        chiffreOpenPanelActuel = 9567;
        closePanel();

        // Runs after closePanel has already called Destroy. This still works because Unity removes
        // the object only at the end of the frame.
        GameItselfScript.instance.deactivatesAllButtons(true);
    }
}
