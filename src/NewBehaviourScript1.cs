using UnityEngine;


using UnityEngine.UI;

/// <summary>
/// Empty component.
/// </summary>
public class NewBehaviourScript1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
