/*
 * Turns clicks on a colour-coded map into country actions and removes city points near a
 * hurricane. Both paths turn a position into a pixel of myTexture and ask texturePainterScript
 * which country owns that colour. Clicks are ignored while the static mapInteractable is false,
 * and Update turns it back on some frames after relaunchMapInteractable.
 */
using UnityEngine;

using System;
using UnityEngine.UI;

public class MapColoredClickable : MonoBehaviour
{
private GameObject clone;

public GameObject monde;

public GameObject Game_itself;

  public GameObject mapColored2;

  Color32 MyPixel;


public TexturePainterSave texturePainterScript;


       public static bool mapInteractable = true;



    /// <summary>
    /// Found lazily on first access; DontDestroyOnLoad is applied only on that path, not when Awake
    /// sets the field first.
    /// </summary>
    private static MapColoredClickable _instance;
    public static MapColoredClickable instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<MapColoredClickable>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    private Transform thisTransform;

    private void Awake() {
        if (_instance == null) {
            _instance = this;
        } else {
            if (this != _instance) {
                Destroy(this.gameObject);
            }
        }

        thisTransform = this.gameObject.transform;
    }

    private void Start()
    {
    }

    public static void relaunchMapInteractable()
    {

            if(!mapInteractable)
            {

                relaunchIt = true;

            }
    }

    public Texture2D myTexture;

    public static int compteur;

    public static bool relaunchIt;




    void Update()
    {

    // From compteur 0 it counts 30 frames, and the 31st Update with relaunchIt set re-enables
    // clicks and resets the counter.
    if (relaunchIt) {
            if(compteur<30)
         {


        compteur++;

    }
        else
        {

            mapInteractable = true;
            relaunchIt = false;
            compteur =0;

        }
        }



    }

     public static bool countrySelection;


    string nomPreviousCOuntryClicked = string.Empty;

    public void ClickOnMapColored()
    {

            if(mapInteractable)
            {



        Vector3 pointDuClic = Camera.main.ScreenToWorldPoint(Input.mousePosition);

         pointDuClic.z = thisTransform.position.z;


        // rotate hit into its local space
        pointDuClic = thisTransform.InverseTransformPoint(pointDuClic);
        // The conversion is 100 pixels per local unit, so a local hit of (1.234, 0.567) reads
        // pixel (123, 57).
        int hitX = Mathf.RoundToInt(pointDuClic.x * 100);
        int hitY = Mathf.RoundToInt(pointDuClic.y* 100);

        MyPixel = myTexture.GetPixel(hitX,hitY);

        countryClass pays = texturePainterScript.getPaysParCouleur(MyPixel);

        string nom = pays.Name.ToUpper();

        // GROENLAND has its own handler; RIEN, WORLD and NEVERLAND are ignored; other countries go
        // to the country panel, or to free-mode selection while countrySelection is set.
        if(nom == ("GROENLAND"))

        {

             GameItselfScript.instance.clickGroenland();

        }
        else
        {

        if(nom != ("RIEN") && nom != ("WORLD")&& nom  != ("NEVERLAND"))
        {
        if(!countrySelection)
        {
              canvasCountryGestion.instance.countryClickedTwice(pays);
        }
        else
        {
            GameItselfScript.instance.paysClickedDansLeCadreDeLaSelectionPaysFreeMode(pays.Name,pays);
        }



        }


        }








    }

 }

    public void disparitionVillesSousOuragan(Vector2 positionOuragan,float distance)
    {

            distance *=100;


            // Unlike clicks, the world position maps with fixed offsets: (0.5, -1.2) gives pixel
            // (1070, 430); distance is scaled the same way, so 0.3 becomes 30 pixels.
            int hitX = Mathf.RoundToInt(positionOuragan.x * 100+1020);
            int hitY = Mathf.RoundToInt(positionOuragan.y* 100+550);
            Vector2 pointSurTexture = new Vector2(hitX,hitY);
           MyPixel = myTexture.GetPixel(hitX,hitY);

        countryClass pays = texturePainterScript.getPaysParCouleur(MyPixel);

        for( int i = 0;i<3 ; i++)
        {

        int nbPoints = pays.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[i].listeDesPoints.Count;

        for(int j = 0;j<nbPoints;j++)
        {

        if(Vector2.Distance(pointSurTexture,pays.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[i].listeDesPoints[j])<distance)
         {
               PeindreSurMAP_Script.instance.disparitionViaOuragan(pays.gestionEclairageVillesDuPays.listeDesTroisTypesDeVillesDeCouleur[i].listeDesPoints[j],pays,i,j);


            // Leaves only the point loop, so at most one point per city colour type goes each
            // call.
            break;
        }
        }

        }




    }

}
