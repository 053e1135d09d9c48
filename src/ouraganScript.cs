/*
 * Animates one hurricane sprite after setupOuragan is called: it fades in, then for a set time
 * erases cities under it each frame, then fades out and destroys itself. All the while it spins
 * and moves along an ellipse whose width and height come from random draws scaled by world
 * temperature.
 */
using UnityEngine;

public class ouraganScript : MonoBehaviour {
	private Quaternion rotation = Quaternion.Euler (new Vector3 (0, 30, 0));
	bool entraindapparaitre=true;
	Vector3 angleRotation;
	SpriteRenderer spriterenderer;
	Transform thisTransform;
	float magnitudeOuragan;
	float tailleOuranag;
	bool setupDone;
	float temp;
	Color couleurOuragan;

	float dureePresenceOuragan=3000;
	float amplitudeX;
	float amplitudeY;
	float omegaX;
	float omegaY;
	float index;
	bool startcountdown;
	bool fin;
	float dureeEffecticeOuragan;
	float debutPresenceOuragan;

	void Awake () {
	}

	public void setupOuragan(){
		thisTransform = this.gameObject.transform;
		angleRotation = new Vector3 (0, 0, 0);
		rotation = Quaternion.Euler (angleRotation);

		temp = WorldClass.instance.temperatureFloat;
		// Size grows with temperature: at temperature 1 with draws of 0.05 and 0.01 the size is
		// 0.02 + 0.05 + 0.01 = 0.08.
		tailleOuranag =(0.02f)+(temp)*Random.Range(0.030f,0.080f)+Random.Range(0f,0.020f);
		magnitudeOuragan = 20f*temp;

		thisTransform.localScale  =new Vector2 (tailleOuranag,tailleOuranag);
		spriterenderer = this.gameObject.GetComponent<SpriteRenderer> ();
		debutPresenceOuragan = Time.time;

		dureeEffecticeOuragan = 0;

		couleurOuragan=new Color(spriterenderer.color.r,spriterenderer.color.g,spriterenderer.color.b,spriterenderer.color.a);
		amplitudeX = Random.Range (-10f,10f);
		// Vertical swing widens with temperature, for example plus or minus 4 at temperature 1.
		amplitudeY = Random.Range (-2-(2f*temp),2+(2f*temp));
		setupDone = true;

	}

	void Update () {
	// Nothing runs until setupOuragan has set the transform and sprite renderer, since Update uses
	// both.
	if (setupDone) {

			if (startcountdown) {
				dureeEffecticeOuragan += Time.deltaTime;

				// The tested point is pulled half the size toward the centre on x, and lowered by
				// the full size on y in both branches.
				float placeXAEvalue = thisTransform.position.x;
				if (placeXAEvalue < 0) {
					placeXAEvalue += (tailleOuranag / 2);
				} else {
					placeXAEvalue -= (tailleOuranag / 2);
				}
				float placeYAEvalue = thisTransform.position.y;
				if (placeYAEvalue < 0) {
					placeYAEvalue -= (tailleOuranag);
				} else {
					placeYAEvalue -= (tailleOuranag);
				}

				if (!PrefabPanelSolidarite.paixEnclenched) {
					MapColoredClickable.instance.disparitionVillesSousOuragan (new Vector2 (placeXAEvalue, placeYAEvalue), tailleOuranag);
				}
				// The duration is counted in seconds of deltaTime, so with 3000 the damage phase
				// lasts 3000 seconds after the fade-in.
				if (dureeEffecticeOuragan >= dureePresenceOuragan) {
					fin = true;
					startcountdown = false;
				}
			}

		// Adds 0.5 degrees about z per frame, so the spin speed depends on frame rate.
		angleRotation = angleRotation + new Vector3 (0, 0, 0.5f);
		rotation = Quaternion.Euler (angleRotation);
		thisTransform.rotation = rotation;

		// The phase rises 0.7 per second and is divided by 20, giving 0.035 radians per second,
		// about 180 seconds per loop around omegaX and omegaY, which keep their default of 0.
		index += Time.deltaTime* (0.7f);
		float x = omegaX +amplitudeX*(Mathf.Cos(index/(20f)));
		float y = omegaY + amplitudeY*(Mathf.Sin(index/(20f)));
		thisTransform.position=new Vector3(x,y,-6);

		if (entraindapparaitre) {
			// Alpha rises 0.01 per frame, so fading in from 0 takes about 100 frames before the
			// countdown starts.
			couleurOuragan.a = couleurOuragan.a + 0.01f;
			spriterenderer.color = couleurOuragan;
			if (couleurOuragan.a >= 1) {
				entraindapparaitre = false;
				startcountdown = true;

			}
		} 

			if (fin) {
				if (couleurOuragan.a > 0) {
					couleurOuragan.a = couleurOuragan.a - 0.01f;
					spriterenderer.color = couleurOuragan;
				} else {
				
					Destroy (this.gameObject);
				}
			}
		}
	}
}
