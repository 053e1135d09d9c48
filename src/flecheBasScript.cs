/*
 * Makes a UI arrow bob above a world point. After setup, each frame projects the target to
 * viewport coordinates, turns them into a canvas-centred anchored position and adds 25 plus a
 * SmoothStep value that moves from 0 to 8 over half a second, then back, reversing at each end by
 * restarting the timer and flipping invert.
 */
using UnityEngine;
using DG.Tweening;


public class flecheBasScript : MonoBehaviour {

	float minimum;
	float maximum = 8f;
	bool invert = true;

	float startTime;
	float duration = 0.5f;
	float currentLerpTime;


	Vector2 viewportPoint;
	Vector2 positionCible;
	RectTransform CanvasRect;

	public RectTransform rectTransformFlcheBas;

	bool onair=false;

	public void setup(Vector2 viewportPoint1, Vector2 positionCible1, RectTransform CanvasRect1){
		viewportPoint=viewportPoint1;
		positionCible=positionCible1;
		CanvasRect=CanvasRect1;

		startTime=Time.time;
		onair=true;
	}

	// Update is called once per frame
	void Update () {
	 
		
		if(onair){
		
			viewportPoint = Camera.main.WorldToViewportPoint(positionCible);

		 	// Find lerp progress as value between 0 and 1, 
		 	currentLerpTime=Time.time-startTime;

			// Ensure lerp progress never exceeds 1f;
			if(currentLerpTime>duration){
				currentLerpTime=duration;
			}
			float perc =currentLerpTime/duration;

			// Lerp to compute new position
			float val = Mathf.SmoothStep(minimum, maximum, perc);

			// Invert value between [min,max] if needed,
			if(currentLerpTime<duration){
				if (invert){
					val=val;
				}else{
					val=maximum-val;
				}
			}else{
				if(invert){
					val=maximum;
				}else{
					val=minimum;
				}
				startTime=Time.time;

				invert=!invert;
				
			}
			
			// Viewport 0..1 times canvas size, minus half that size, gives an offset from the
			// canvas centre: viewport x 0.75 on an 800-wide canvas gives 600-400=200.
			Vector2 WorldObject_ScreenPosition=new Vector2(
				((viewportPoint.x*CanvasRect.sizeDelta.x)-CanvasRect.sizeDelta.x*0.5f),
				(val+25)+((viewportPoint.y*CanvasRect.sizeDelta.y)-(CanvasRect.sizeDelta.y*0.5f)));
			
			gameObject.GetComponent<RectTransform>().anchoredPosition =WorldObject_ScreenPosition;
			rectTransformFlcheBas.anchoredPosition=WorldObject_ScreenPosition;
		}

	}

}
