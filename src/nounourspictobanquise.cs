/*
 * Removes this picture 2.5 seconds after it appears and clears GameItselfScript's nounoursPlaced
 * flag. Time.time stops while timeScale is 0, so a pause holds the timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class nounourspictobanquise : MonoBehaviour {

	private float compteurdelintervale;
	private float tempsapparition = 0;
	private float tempstotal = 2.5f;

	void Awake()
	{
		if (tempsapparition == 0) 
		{
			// Records the moment of creation as the start of the 2.5-second countdown.
			tempsapparition = Time.time;
		}
	}

	void Update()
	{
		compteurdelintervale = Time.time - tempsapparition;
		if (compteurdelintervale > tempstotal) 
		{
			compteurdelintervale = 0;
			tempsapparition = 0;
			GameItselfScript.instance.nounoursPlaced = false;
			Destroy (gameObject);
		}
	}
}
