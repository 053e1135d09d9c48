/*
 * Declares an update interval and frame-timing counters, but both Unity callbacks are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSTextScript : MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum;
    private int frames;
    private float timeleft;

    

    void Start()
    {
    }

    void Update()
    {
    }
}
