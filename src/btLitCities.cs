using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton that shows the counts of lit cities. The instance getter finds the object lazily and
/// marks it DontDestroyOnLoad, while Awake keeps the first copy and destroys any later one.
/// setNbVillesLit rebuilds the label and sets a flag for a white count of zero.
/// </summary>
public class btLitCities : MonoBehaviour {

    private static btLitCities _instance;
    public Text nbVillesLitBlanc;
    private int nbLitCitiesInt;

    public bool zeroVillesBlanchesLighted=true;
    

    public static btLitCities instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<btLitCities>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }
    }

    public void setNbVillesLit(int unChiffre,int chiffreblanc, int chiffrevert, int chiffreviolet) {

        // The white count is always shown. Green and violet are appended only when above zero,
        // each inside a rich-text color tag. For example, white 3, green 2 and violet 0 give
        // "•3<color=#00FF01FF> •2</color>".
        nbVillesLitBlanc.text = "•"+ chiffreblanc.ToString();

        if (chiffrevert > 0) {
            nbVillesLitBlanc.text += "<color=#00FF01FF> •" + chiffrevert.ToString()+"</color>";
        }
       
        if (chiffreviolet > 0)
        {
            nbVillesLitBlanc.text += "<color=#FF00EDFF> •" + chiffreviolet.ToString() + "</color>";
        }

        // The flag is true exactly when the white count is zero, whatever the other counts are.
        if (chiffreblanc ==0)
        {
            zeroVillesBlanchesLighted = true;
        }
        else {
            zeroVillesBlanchesLighted = false;
        }
    }

    
}
