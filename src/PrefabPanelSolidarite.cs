/*
 * Drives a recharging seagull gauge that ends all wars when it is used. Each turn signal, given
 * through the static OnTurn, advances the gauge one step at the next Update. The gauge rises by
 * speedOfCharge until it reaches 100, which turns the image white. A click then turns it gold,
 * sets paixEnclenched and calls endallwars, after which the gauge drains by 4 per turn back to 0
 * and starts rising again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrefabPanelSolidarite : MonoBehaviour {

	public Image mouette;
	/// <summary>
	/// Starts full, so the first turn already makes the ability available.
	/// </summary>
	private int chiffrePourcents = 100;
	private bool entrainDeMonter = true;
	private bool entrainDeDescendre = false;
	private Color32 couleurwhite = Color.white;
	private Color32 couleurGrise = new Color32(150, 150, 150,255);
	private Color32 couleurOr = new Color32(255, 205, 0,255);
	/// <summary>
	/// Static and cleared after one step, so several turn signals between two frames count as one.
	/// The first instance to update consumes it.
	/// </summary>
	public static bool OnTurn;
	public static bool paixEnclenched = false;
	public RectTransform maskedBlack;
	/// <summary>
	/// Starts at 0, so the gauge does not rise until updatespeedofcharge is called; each call adds
	/// 1 per turn.
	/// </summary>
	public static int speedOfCharge;

	public static void updatespeedofcharge()
	{
		speedOfCharge++;
	}

	public static void UpdateLeTempsMouette()
	{
		OnTurn = true;
	}

	void Update()
	{
		if (OnTurn) 
		{
			if (entrainDeMonter) 
			{
				pourcentsMontent ();
			} 
			else if (entrainDeDescendre) 
			{
				pourcentsDescendent ();
			}
			OnTurn = false;
		}
	}
		
	private void pourcentsMontent()
	{
		if (chiffrePourcents < 100) 
		{
			chiffrePourcents += speedOfCharge;
			mouette.color = couleurGrise;
			// The mask moves down by 0.01 per rising turn whatever the speed; mouetteDispo then
			// snaps it to 0.
			maskedBlack.anchorMax = new Vector2 (1, maskedBlack.anchorMax.y - 0.01f);
		}	
		else 
		{
			mouetteDispo ();
		}
	}

	private void pourcentsDescendent()
	{
		// From 100 the drain takes 25 turns, and 25 × 0.04 lifts the mask from 0 back to 1.
		chiffrePourcents--;
		chiffrePourcents--;
		chiffrePourcents--;
		chiffrePourcents--;
		maskedBlack.anchorMax = new Vector2(1, maskedBlack.anchorMax.y + 0.04f);
		if(chiffrePourcents <= 0)
		{
			entrainDeDescendre = false;
			entrainDeMonter = true;
			mouette.color = couleurGrise;
			paixEnclenched = false;
		}
	}

	private void mouetteDispo()
	{
		entrainDeMonter = false;
		mouette.color = couleurwhite;
		maskedBlack.anchorMax = new Vector2(1, 0);
	}

	private void mouetteCliqued()
	{
		// Clicks are ignored while the gauge is still charging.
		if (chiffrePourcents >= 100) 
		{
			entrainDeDescendre = true;
			mouette.color = couleurOr;
			paixEnclenched = true;
			GameItselfScript.instance.endallwars();


		}
	}
}
