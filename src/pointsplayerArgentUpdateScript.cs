using UnityEngine;
using UnityEngine.UI;

public class pointsplayerArgentUpdateScript : MonoBehaviour {
    public Text pointsPlayerGameobj;

    // Update is called once per frame
    void Update () {
        // Refreshes the score text every frame, building a new string each time.
        pointsPlayerGameobj.text = PointsPlayerGestion.instance.pointsPlayer.ToString();
	}
}
