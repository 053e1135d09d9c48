using UnityEngine;
using UnityEngine.UI;

public class BulleResourceCourbe : MonoBehaviour {

		public Text texte;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Fixed label for the total line.
    /// </summary>
    public void setup()
    {
            texte.text = "Total Resources";

    }


}
