using UnityEngine;

public class explosionScript : MonoBehaviour {
	// Use this for initialization
	void Start () {}

	/// <summary>
	/// Destroys the whole GameObject, not just this component.
	/// </summary>
	private void deleteMe() {
		Destroy (this.gameObject);
            
	}
}
