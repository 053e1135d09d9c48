using UnityEngine;

/// <summary>
/// Empty Start and Update; Unity still calls Update every frame.
/// </summary>
public class mondeInOrder : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
