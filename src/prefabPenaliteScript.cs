/*
 * Shows a square penalty marker sized and tinted at setup, then fades it every frame until it
 * vanishes or a pinch-zoom action begins, destroying it in either case.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class prefabPenaliteScript : MonoBehaviour {

	public RectTransform recttransform;
	public RectTransform rectTransformTailleImage;
	public Image imagederriere;
	Vector2 viewportPoint;
	Vector2 pozs;
	RectTransform CanvasRect;

	bool onair;
	float debutExplosion;
	float dureeExplosionOnAir=0.5f;
	float valeurplus=0.1f;

	void Start () {
	}
	public void setup(Vector2 pozs1,RectTransform CanvasRect1,Color32 uneCouleur,int unetaille){
        CanvasRect = CanvasRect1;
		onair = true;
		debutExplosion = Time.time;

		// Side length is 30 plus 5 per size unit, so a size of 4 gives a 50 by 50 image.
		float cote = 30+(unetaille)*5;
		rectTransformTailleImage.sizeDelta = new Vector2 (cote,cote);

		// A colour with a full red channel keeps the prefab's own image colour.
		if (uneCouleur.r != 255) {
			imagederriere.color = uneCouleur;
		}
	}

	void Update () {
		if (onair) {
			if (imagederriere.color.a <= 0) {
				Destroy (this.gameObject);
			} else {
				// Alpha drops 0.05 per frame, so a fully opaque image disappears after about 20
				// frames.
				imagederriere.color =new Color(imagederriere.color.r,imagederriere.color.g,imagederriere.color.b,imagederriere.color.a-(valeurplus/2));
			}
			if (PinchZoom2.actionEnCours) {
				Destroy (this.gameObject);
			}
		}
	}
}
