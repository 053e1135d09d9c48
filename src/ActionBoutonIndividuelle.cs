using UnityEngine;

public class ActionBoutonIndividuelle : MonoBehaviour {

    /// <summary>
    /// Integer set per button instance in the Inspector; this class only stores it.
    /// </summary>
    public int intDeLAction;
    // Use this for initialization
    void Start () {
	
	}
}
