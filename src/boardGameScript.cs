using UnityEngine;

/// <summary>
/// No fields or logic; Start runs but does nothing.
/// </summary>
public class boardGameScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
