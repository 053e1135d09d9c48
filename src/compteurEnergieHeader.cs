/*
 * Lays out three header panels as one stacked horizontal bar: green starts at 0, then nuclear,
 * then fossil. Each panel's width is its value divided by 10000, as a fraction of the parent's
 * width. The layout works by setting the x anchors of each panel. The RectTransforms are looked up
 * on the first call and cached for later calls.
 */
using UnityEngine;

public class compteurEnergieHeader : MonoBehaviour {
    public GameObject panneauFossile;
    public GameObject panneauNucleaire;
    public GameObject panneauVert;

    private RectTransform panneauFossileTransform;
    private RectTransform panneauNucleaireTransform;
    private RectTransform panneauVertTransform;


    public void recupeValeursThisYearFossileNucleaireVert (float valfossile,float valnucleaire,float valvert){
        
           // Only the fossil reference is tested, because all three are filled together.
           if (panneauFossileTransform == null)
            {
               panneauFossileTransform = panneauFossile.GetComponent<RectTransform>();
                panneauNucleaireTransform = panneauNucleaire.GetComponent<RectTransform>();
                panneauVertTransform = panneauVert.GetComponent<RectTransform>();
            }

        
        // With green 2000, nuclear 3000 and fossil 1000, the anchors are green 0–0.2, nuclear
        // 0.2–0.5 and fossil 0.5–0.6. Totals above 10000 push the bar past 1, beyond the parent's
        // right edge.
        float anchorMaxvert = valvert / 10000;
        placement(panneauVertTransform, 0,anchorMaxvert);
        float anchorMaxnucleaire = panneauVertTransform.anchorMax.x + valnucleaire / 10000;
        placement(panneauNucleaireTransform, panneauVertTransform.anchorMax.x, anchorMaxnucleaire);

        float anchorMaxfossile = panneauNucleaireTransform.anchorMax.x + valfossile / 10000;
        placement(panneauFossileTransform, panneauNucleaireTransform.anchorMax.x, anchorMaxfossile);
    }

    /// <summary>
    /// Only the x anchors change, and y keeps its current value. The panel spans from
    /// previousValeur to largeurDesired.
    /// </summary>
    public void placement (RectTransform gamobjectToResizeTransform,  float previousValeur, float largeurDesired) {
        gamobjectToResizeTransform.anchorMin = new Vector2(previousValeur, gamobjectToResizeTransform.anchorMin.y);
        gamobjectToResizeTransform.anchorMax = new Vector2(largeurDesired, gamobjectToResizeTransform.anchorMax.y);
    }
}
