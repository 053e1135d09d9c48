/*
 * Drives an energy-production gauge. gibValeurModified receives a running total, turns the change
 * since its previous call into a clamped target and recolours the dial. Each unpaused frame,
 * Update eases a needle angle toward that target and adds a bounded random jitter scaled by the
 * total. It also fades a crisis label in or out depending on the sign of the needle's angle. Start
 * must have cached the image and transform components before the first value arrives.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BtGraphScript : MonoBehaviour

    
{
    public GameObject aiguille;
    private RectTransform aiguilleTransform;
    private int valeurProduction;
    private int valeurProductionPrevious;
    private float valeurProdFloat;
    public GameObject imageDemiCercle;
    private Image imageDemiCercleImage;
    private Image imageAiguille;
    public Text texteCrise;

    /// <summary>
    /// Last total passed to gibValeurModified; the change is measured against it, and it also
    /// scales the needle jitter in Update.
    /// </summary>
    private int valeurProductionPrevioushere;
    private int valeuractuelle;
    /// <summary>
    /// Accumulated jitter, kept between -10 and 10 so random steps cannot drift the needle without
    /// limit.
    /// </summary>
    private float oscillation;
    // Use this for initialization
    void Start () {
        aiguilleTransform = aiguille.GetComponent<RectTransform>();
        imageDemiCercleImage = imageDemiCercle.GetComponent<Image>();
        imageAiguille = aiguille.GetComponent<Image>();
    }

    void setNouvelleProductionEnergie(int unevaleur)
    {
        // A rise in the total turns the target negative: a change of +3 gives -120 and a change of
        // -2 gives 80, and the result is then clamped to ±200.
        valeurProduction = (-unevaleur) * 40;

        if (valeurProduction > 200)
        {
            valeurProduction = 200;
        }
        if (valeurProduction < -200)
        {
            valeurProduction = -200;
        }

        // Because targets are multiples of 40, only a change of 0 lands in this orange band; any
        // rise gives grey and any fall gives dark red.
        if (valeurProduction < 1 && valeurProduction > -20)
        {
            imageDemiCercleImage.color = new Color32(255, 140, 0, 255);
            imageAiguille.color = new Color32(255, 140, 0, 255);
        }
        else if (valeurProduction <= -20)
        {
            imageDemiCercleImage.color = new Color32(210, 210, 210, 255);
            imageAiguille.color = new Color32(210, 210, 210, 255);
        }
        else
        {
            imageDemiCercleImage.color = new Color32(150, 0, 0, 255);
            imageAiguille.color = new Color32(150, 0, 0, 255);
        }
    }

    public void gibValeurModified(int valeur)
    {
        // Whichever branch runs, the result is valeur minus the previous total: 7 after 4 gives 3,
        // and 4 after 7 gives -3.
        int valmodifie = valeur - valeurProductionPrevioushere;

        if (valeurProductionPrevioushere > valeur)
        {
            valmodifie = valeurProductionPrevioushere - valeur;
            valmodifie = -valmodifie;
        }
        else if (valeurProductionPrevioushere == valeur)
        {
            valmodifie = 0;
        }
        else
        {
            valmodifie = valeur - valeurProductionPrevioushere;
        }
        valeurProductionPrevioushere = valeur;

        setNouvelleProductionEnergie(valmodifie);
    }
	
	// Update is called once per frame
	void Update () {
        if (!PauseGameGestion.instance.pauseGame)
        {
            // A random value in [0, 0.4) becomes [-2, 2) and is then multiplied by the integer
            // total/60: a total of 150 gives ×2, and any total from 0 to 59 gives no jitter.
            float howmuchOsciller = UnityEngine.Random.Range(0f, 0.4f);
            howmuchOsciller = (howmuchOsciller - 0.2f) * 10;
            int valmutiplier = valeurProductionPrevioushere / 60;
            howmuchOsciller = howmuchOsciller * valmutiplier;

            if (oscillation + howmuchOsciller > 10)
            {
                howmuchOsciller = 10 - oscillation;
            }
            else if (oscillation + howmuchOsciller < -10)
            {
                howmuchOsciller = -10 - oscillation;
            }
            oscillation = oscillation + howmuchOsciller;

            // The integer value steps one unit per frame toward valeurProduction and moves the
            // angle by 0.3 degrees; at or above the target it steps down, so it hovers around the
            // target.
            if (valeurProductionPrevious < valeurProduction)
            {
                if (valeurProductionPrevious + 1 < valeurProduction)
                {
                    valeurProductionPrevious++;
                    valeurProdFloat = valeurProdFloat + 0.3f;
                }
            }
            else
            {

                valeurProductionPrevious--;
                valeurProdFloat = valeurProdFloat - 0.3f;
            }

            valeurProdFloat = valeurProdFloat + howmuchOsciller;

            Color32 currentcolor = texteCrise.color;
            byte currentAlpha = currentcolor.a;

            // The crisis label's alpha drops by 5 per frame while the angle is negative; otherwise
            // it rises by 5 per frame while below 250.
            if (valeurProdFloat < 0)
            {
                if (currentAlpha > 5)
                {
                    texteCrise.color = new Color32(currentcolor.r, currentcolor.g, currentcolor.b, (byte)(currentAlpha - 5));
                }
                else
                {
                }
            }
            else if (currentAlpha < 250)
            {
                texteCrise.color = new Color32(currentcolor.r, currentcolor.g, currentcolor.b, (byte)(currentAlpha + 5));
            }
            else
            {
            }

            aiguilleTransform.localRotation = Quaternion.Euler(0, 0, valeurProdFloat);
        }
    }

    
}
