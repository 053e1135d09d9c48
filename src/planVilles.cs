using UnityEngine;

/// <summary>
/// Only an empty Start; the component holds no state.
/// </summary>
public class planVilles : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

}
