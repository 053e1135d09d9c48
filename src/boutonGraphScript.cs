using UnityEngine;

public class boutonGraphScript : MonoBehaviour {
    public GameObject pageCourbe;
    public GameObject pageCOurbeBackground;
    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Each page flips on its own, so both must start in the same state to stay in step.
    /// </summary>
    public void appaearpageCourbe()
    {
        pageCourbe.SetActive(!pageCourbe.activeSelf);
        pageCOurbeBackground.SetActive(!pageCOurbeBackground.activeSelf);
    }

    // Update is called once per frame
    void Update () {
    }
}
