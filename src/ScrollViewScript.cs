/*
 * Lets a two-finger pinch zoom a scrollable UI panel by scaling its RectTransform between minScale
 * and maxScale. CheckPinch turns the change in distance between the fingers into a zoom step and
 * switches the ScrollRect off while the pinch runs. rerunMovement switches it back on a few calls
 * later, counted in compteurAvantReprise.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScrollViewScript : MonoBehaviour
{

    int compteurAvantReprise;
    void Awake()
    {

    }

    void Update()
    {
    }

    /// <summary>
    /// Only the sign of direction matters: each call steps every axis by 0.1, or by 0.03 when
    /// pinching. The bound is tested on the x scale before stepping, so from 9.95 the scale reaches
    /// 10.05 and the next call snaps it to exactly 10.
    /// </summary>
    void Zoom ( float direction, bool pinching )
    {
        if ( direction > 0 )
        {
            if ( gameObject.GetComponent<RectTransform>().localScale.x < maxScale )
            {
                gameObject.GetComponent<Transform>().localScale += Vector3.one * 0.1f * 1f * ( pinching ? 0.3f : 1f );
            }
            else
            {
                gameObject.GetComponent<RectTransform>().localScale = Vector3.one * maxScale;
            }
            
        }

        else if ( direction < 0 )
        {
            if ( gameObject.GetComponent<RectTransform>().localScale.x > minScale )
            {
                gameObject.GetComponent<RectTransform>().localScale += Vector3.one * 0.1f * -1f * ( pinching ? 0.3f : 1f );
            }
            else
            {
                gameObject.GetComponent<RectTransform>().localScale = Vector3.one * minScale;
            }
        }
    }

    void CheckPinch()
    {

        if ( Input.touchCount == 2 )
        {
            Touch touch0 = Input.GetTouch ( 0 );
            Touch touch1 = Input.GetTouch ( 1 );

            Vector2 touch0previous = touch0.position - touch0.deltaPosition;
            Vector2 touch1previous = touch1.position - touch1.deltaPosition;

            float minimalMagnitude = 1;
            // Both fingers must move more than 1 unit this frame. Otherwise nothing changes, not
            // even the counter.
            if ( touch0.deltaPosition.magnitude > minimalMagnitude )
            {
                if ( touch1.deltaPosition.magnitude > minimalMagnitude )
                {
                    float previousTouchDelta = ( touch0previous - touch1previous ).magnitude;
                    float currentTouchDelta = ( touch0.position - touch1.position ).magnitude;

                    // This is positive when the fingers spread apart: a distance going from 200 to
                    // 210 gives +10 and one zoom-in step.
                    float pinchamount = currentTouchDelta - previousTouchDelta;
                    Zoom ( pinchamount, true );

                    compteurAvantReprise = 0;
                    stopMovement();
                }
            }
        }
        else
        {
            rerunMovement();
        }
    }

    void stopMovement()
    {
        gameObject.GetComponent<ScrollRect>().vertical = false;
        gameObject.GetComponent<ScrollRect>().horizontal = false;
        gameObject.GetComponent<ScrollRect>().inertia = false;
    }

    void rerunMovement()
    {
        // After a pinch the counter goes 0, then 1, then 2, so the third call without a pinch
        // re-enables vertical and horizontal dragging and inertia.
        if ( compteurAvantReprise >= 2 )
        {
            gameObject.GetComponent<ScrollRect>().vertical = true;
            gameObject.GetComponent<ScrollRect>().horizontal = true;
            gameObject.GetComponent<ScrollRect>().inertia = true;
        }
        else
            compteurAvantReprise++;
    }


    /// <summary>
    /// The zoom bounds compared against the x scale in Zoom.
    /// </summary>
    float maxScale = 10f;
    float minScale = 1f;
}
