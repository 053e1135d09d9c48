/*
 * Drives one country's map overlay for war and white blinking. countryClass activates it through
 * startGuerre or startClignotageBlanc, which set the attached country that Update needs. Update
 * then fades the war colour in over ten seconds of unpaused time, or pulses a white alpha. When
 * the war timer runs out, finGuerreImmediate applies the country's penalty, clears EnGuerre and
 * hides the object unless blinking still needs it.
 */
using UnityEngine;
using System.Collections;

public class rollOverCountry : MonoBehaviour
{
    private countryClass paysattached;
    private float compteurdureeGuerre = 0;
    /// <summary>
    /// War length in seconds, as accumulated by Update.
    /// </summary>
    private float dureeGuerre = 10;
    private float diviseur = 100;
    private float debutGuerre;
    private byte byteAlpha;
    private SpriteRenderer lespriterender;
    private Transform thisTransform;
    private float thisTransformX;
    private float thisTransformY;

    private bool coroutineGuerreEnCours = false;
    private float compteurDureeShake = 0;
    private float debutShake;
    private bool montant = true;

    private void Awake()
    {
        lespriterender = gameObject.GetComponent<SpriteRenderer>();
        thisTransform = transform;
        thisTransformX = thisTransform.position.x;
        thisTransformY = thisTransform.position.y;
        debutGuerre = Time.time;
    }

    public void startGuerre(countryClass paysattached1)
    {
        paysattached = paysattached1;
        gameObject.SetActive(true);
        compteurdureeGuerre = 0;
        byteAlpha = 0;
        // Violet for a country with power plants, red otherwise; alpha starts at 0 and Update
        // raises it.
        if (paysattached.paysPossedeDesCentrales)
        {
            lespriterender.material.color = new Color32(250, 100, 250, 0);
        }
        else
        {
            lespriterender.material.color = new Color32(255, 0, 00, 0);
        }
        // Restarts the time reference so that time before the war is not counted.
        debutGuerre = Time.time;
    }

    public void startClignotageBlanc(countryClass paysattached1)
    {
        paysattached = paysattached1;
        gameObject.SetActive(true);
        lespriterender.material.color = new Color32(255, 255, 255, 0);
        paysattached.paysClignoteBlanc = true;
    }

    public void stopClignotageBlanc()
    {
        paysattached.paysClignoteBlanc = false;
        eraseRoller();
    }

    IEnumerator WaitAndGetRidOfBlanc(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        getRidOfBlanc();
    }

    public void getRidOfBlanc()
    {
        paysattached.paysClignoteBlanc = false;
        eraseRoller();
    }

    public void eraseRoller()
    {
        // Hides the overlay only when neither war nor blinking needs it.
        if (!paysattached.EnGuerre && !paysattached.paysClignoteBlanc)
        {
            gameObject.SetActive(false);
            byteAlpha = 0;
        }
    }

    void Update()
    {
        if (!PauseGameGestion.instance.pauseGame)
        {
            if (paysattached.EnGuerre)
            {
                // Adds the time since debutGuerre was last set, then moves debutGuerre to now.
                compteurdureeGuerre += Time.time - debutGuerre;
                debutGuerre = Time.time;
                if (compteurdureeGuerre >= dureeGuerre)
                {
                    finGuerreImmediate(false);
                }
                else
                {
                    float diviseur = 1;
                    if (compteurdureeGuerre > 1)
                    {
                        diviseur = compteurdureeGuerre;
                    }
                    // Alpha grows with elapsed time as 255 / (10 / d), with d at least 1; 5
                    // seconds give 127 and the first second gives 25.
                    byteAlpha = (byte)(255 / (dureeGuerre / diviseur));
                    if (paysattached.paysPossedeDesCentrales)
                    {
                        lespriterender.material.color = new Color32(250, 100, 250, byteAlpha);
                    }
                    else
                    {
                        lespriterender.material.color = new Color32(255, 0, 00, byteAlpha);
                    }
                }
            }
            else if (paysattached.paysClignoteBlanc)
            {
                // Alpha moves in steps of 10 between 0 and 250, and both bounds are hit exactly
                // when it starts at a multiple of 10, so the byte does not wrap.
                if (byteAlpha >= 250)
                {
                    montant = false;
                }
                if (byteAlpha <= 0)
                {
                    montant = true;
                }
                if (montant)
                {
                    byteAlpha += 10;
                } else
                {
                    byteAlpha -= 10;
                }
                lespriterender.material.color = new Color32(255, 255, 255, byteAlpha);
            }
        }
    }

    public void finGuerreImmediate(bool sauvetage)
    {
        // Only the timer path (sauvetage false) applies makeappearPenalite; countryClass.finGuerre
        // passes true.
        if (!sauvetage)
        {
            paysattached.makeappearPenalite();
        } else
        {
        }
        paysattached.EnGuerre = false;
        compteurdureeGuerre = 0;
        eraseRoller();
        GameItselfScript.instance.paysPlusEnguerre(paysattached);
    }
}
