/*
 * Lays out one resource bubble in a row, using the container's position.y as the unit size for the
 * bubble, its fill level and its badge. setup must run before any click, because it stores the
 * canvas script that ResourceClicked calls. The highlight methods toggle an overlay.
 * ressourcebought hides the new-source badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageCountry_PanelNewResourceScript : MonoBehaviour
{
    public int cout_Activation_Ressource = 1;
    public RectTransform rectHimself;
    countryClass lepays;
    public RessourceDecouverteTemporairement laRessource;

    public RectTransform bulleMask;
    public RectTransform niveauDansBulle;
    public GameObject imageclickedover;
    public RectTransform imageclickedoverRolled;
    public GameObject panneauNewSource;
    public RectTransform panneauNewSourceRectTransf;
    public bool notDecouverteYet;

    public Image imageRessource;
    public Text texteNouvelleRessource;
    
    canvasCountryScreenScript canvascountryScriptInstance;

    void Awake()
    {

    }

    /// <summary>
    /// Sets every field from its arguments. number is the bubble's position in the row and starts
    /// at 1.
    /// </summary>
    public void setup(countryClass unPays, RessourceDecouverteTemporairement uneRessource, bool notDecouverteYet1, RectTransform rectTransformDuPanelConteneur, canvasCountryScreenScript canvasCountryScreenScriptII, int number, int cout_Activation_Ressource1)
    {
        if (langageGestionScript.langage == "French")
        {
            texteNouvelleRessource.text = "Nouveau";
        }else
        {
            texteNouvelleRessource.text = "New source";
        }

        // The bubble is square, with a side equal to the container's y position.
        rectHimself.sizeDelta = new Vector2(rectTransformDuPanelConteneur.position.y, rectTransformDuPanelConteneur.position.y);
        // With y = 100, bubble 1 lands at x = 60 and bubble 2 at x = 170. That gives centres 110
        // apart: a width of 100 plus a gap of 10.
        rectHimself.position = new Vector3(number * (10 + (rectTransformDuPanelConteneur.position.y) / 2) + ((rectTransformDuPanelConteneur.position.y) / 2) * (number-1), rectHimself.position.y, 0);
        imageRessource.sprite = Resources.Load<Sprite>("pictos/" + uneRessource.nomTypeRessourceDeBase);
        notDecouverteYet = notDecouverteYet1;
        cout_Activation_Ressource = cout_Activation_Ressource1;
        canvascountryScriptInstance = canvasCountryScreenScriptII;
        lepays = unPays;
        laRessource = uneRessource;

        // The bubble's size scales with the discovered dose. A dose of 15000 with y = 100 gives a
        // size of 50.
        float tailleBullePleine = (rectTransformDuPanelConteneur.position.y * laRessource.doseDecouverte / 30000f);
        bulleMask.sizeDelta = new Vector2(tailleBullePleine, tailleBullePleine);
        niveauDansBulle.sizeDelta = new Vector2(tailleBullePleine, tailleBullePleine);
        float tailleQueRestitueLaBulle = 1 - uneRessource.niveauTemporelPompageRessource;
        // Lowering the top edge shows the remaining level. With a pumping level of 0.25 and a size
        // of 50, the fill is trimmed by 37.5 from the top.
        niveauDansBulle.offsetMax = new Vector2(niveauDansBulle.offsetMax.x, -(tailleBullePleine * tailleQueRestitueLaBulle));
        // The click ring is 8 larger than the bubble, so it shows 4 on each side.
        imageclickedoverRolled.sizeDelta = new Vector2(tailleBullePleine+8, tailleBullePleine+8);

        // The badge is half the unit wide and a quarter of that high. With y = 100 it measures 50
        // by 12.5.
        panneauNewSourceRectTransf.sizeDelta = new Vector2(rectTransformDuPanelConteneur.position.y*0.5f, (rectTransformDuPanelConteneur.position.y*0.5f)*0.25f);

        // The badge is only switched on here. It is switched off in ressourcebought.
        if (notDecouverteYet){panneauNewSource.SetActive(true);}
    }

    public void ResourceClicked()
    {
        canvascountryScriptInstance.RessourceClicked(this);
    }

    public void showUpClickedOver()
    {
        imageclickedover.SetActive(true);
    }

    public void hidePreviousClickedOver()
    {
        imageclickedover.SetActive(false);
    }

    public void ressourcebought()
    {
        panneauNewSource.SetActive(false);
        notDecouverteYet = false;
    }

    void Update()
    {

    }
}
