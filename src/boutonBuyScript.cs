/*
 * Shows a buy button and handles a purchase through a static event. updateAffichage colours the
 * button gold or grey depending on whether the player's points cover the cost. A click deducts the
 * cost only when it is affordable and a listener is subscribed, sets the static conditionsOk, then
 * raises the event so the listener can read it. A static reference lets destroyButton remove the
 * last shown button from anywhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class boutonBuyScript : MonoBehaviour {

    public delegate void buttonBuyClicked();
    public RectTransform pictoCoin;
    public RectTransform texteInfoGameObj;
    public Text texteinfo;
    public Text nomBouton;
    public Image imageBoutonForColor;

    private InGameMenuScript gamemenuscript;
    private int coutdeLitem;
    public static GameObject boutonBuyGameObject;
    private bool assezdargent;
    public static bool conditionsOk;
    public static event boutonBuyScript.buttonBuyClicked buttonBuyClickedHere;

    public static bool boutonBuyBeeninstanciated = false;

    private Color32 couleurGriseBoutonBuy = new Color32(90, 90, 90, 255);
    private Color32 couleurOrBoutonBuy = new Color32(182, 132, 0, 255);

    public void updateAffichage(int cout, string untexte)
    {
        // Reset so an earlier successful purchase does not carry over to this one.
        conditionsOk = false;
        boutonBuyBeeninstanciated = true;
        boutonBuyGameObject = gameObject;
        if(PointsPlayerGestion.instance.pointsPlayer>=cout)
        {
            assezdargent = true;
            // Only an affordable cost is stored; a grey button keeps its earlier value.
            coutdeLitem = cout;
            nomBouton.text = untexte;
            imageBoutonForColor.color = couleurOrBoutonBuy;
        }
        else
        {
            assezdargent = false;
            imageBoutonForColor.color = couleurGriseBoutonBuy;
            // The text is chosen by the exact language string; any other value gets English.
            if(langageGestionScript.langage == "French")
            {
                nomBouton.text = "Pas assez\nde monnaie"; 
            }
            else
            {
                nomBouton.text = "Not enough\nmoney"; 
            }
           
        }
        texteinfo.text = "-" + cout.ToString();
        gameObject.SetActive(true);

    }
        
    public void clickedbutton()
    {
        // With no subscriber, nothing is deducted even if the player can afford the item.
        if (assezdargent && buttonBuyClickedHere != null)
        {
            PointsPlayerGestion.instance.updatePointsPlayerGameObject(coutdeLitem, false);
            conditionsOk = true;
        }
        else
        {
            conditionsOk = false;
        }
        // Raised even when the purchase failed, with conditionsOk false, so the listener can react
        // either way.
        if (buttonBuyClickedHere != null)
        {
            buttonBuyClickedHere();
        }
        

    }

    /// <summary>
    /// Destroys the button last passed through updateAffichage.
    /// </summary>
    public static void destroyButton()
    {
        boutonBuyBeeninstanciated = false;
        Destroy(boutonBuyGameObject);
    }

}
