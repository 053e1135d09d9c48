/*
 * Drives the look of one purchasable UI item: its level label, colours, icon, price circle and
 * halo. setupbullechiffre sets the starting look and icon. EmptyBulleChiffreDevientAtteignable
 * marks the item reachable and colours it by whether it can be bought. perleBought switches it to
 * a gold look that later calls keep. The private flags atteinteOrNot and alreadyBought only ever
 * go from false to true.
 */
using UnityEngine;
using UnityEngine.UI;


public class emptyBulleChiffre : MonoBehaviour
{
    public Text letexte;
    public Image imageCouleur;
    public GameObject ressourcePicto;
    public Image ressource;
    public Image GrosRondBlanc;
    public GameObject rondAvecPrix;
    public Image rondAvecPrixImage;
    public Image Halo;
    /// <summary>
    /// Set once the item becomes reachable. EmptyBulleChiffreAchetable refreshes colours only after
    /// that.
    /// </summary>
    bool atteinteOrNot;

    public GameObject grosrongblancgameobj;

    /// <summary>
    /// Once true, reachability updates no longer change the colours, so the bought look stays.
    /// </summary>
    bool alreadyBought;


    public string nomtyperessource = string.Empty;

    public static Color32 Color32doree = new Color32 ( 182, 132, 0, 255 );
    public static Color32 Color32Grise = new Color32 ( 90, 90, 90, 255 );
    public static Color32 Color32Black = new Color32 ( 0, 0, 0, 255 );
    public static Color32 Color32White = new Color32 ( 255, 255, 255, 255 );

    public void setupbullechiffre ( int unchiffre, Color32 uneCouleur, string nomTypResource, int level )
    {
        // The "etoile" key stretches the icon over its parent, hides the white circle and shows
        // the icon in black. Other keys hide the icon until the item becomes reachable.
        if ( nomTypResource == "etoile" )
        {
            ressourcePicto .GetComponent<RectTransform> () .anchorMin = new Vector2 ( 0, 0 );
            ressourcePicto .GetComponent<RectTransform> () .anchorMax = new Vector2 ( 1, 1 );
            grosrongblancgameobj .SetActive ( false );
            ressourcePicto .SetActive ( true );
            ressource .color = Color32Black;
        }

        else
        {
            ressourcePicto.SetActive ( false );
            ressource.color = new Color32 ( 50, 50, 50, 255 );
        }

        nomtyperessource = nomTypResource;
        letexte.text = "Lv" + level.ToString ();
        imageCouleur.color = uneCouleur;
        // The path is built from the key, for example "pictos/coalEnergy". Resources.Load returns
        // null when no sprite exists there.
        ressource.sprite = Resources.Load<Sprite> ( "pictos/" + nomTypResource );
        GrosRondBlanc.color = Color32Black;
        Halo.color = new Color32 ( 255, 255, 255, 135 );
    }

    public bool returnIfPerleEstAtteignable()
    {
        return atteinteOrNot;
    }

    public void EmptyBulleChiffreDevientAtteignable(bool Achetable )
    {
        ressourcePicto.SetActive ( true );

        // Buyable items get a white circle and icon. Others get a grey circle with a black icon,
        // and the price circle is hidden either way.
        if ( ! alreadyBought )
        {
            if ( Achetable )
            {
                GrosRondBlanc.color = Color32White;
                ressource.color = Color32White;
                Halo.color = new Color32 ( 255, 255, 255, 135 );
            }
            else
            {
                GrosRondBlanc.color = Color32Grise;
                ressource.color = Color32Black;
                Halo.color = new Color32 ( 255, 255, 255, 135 );
            }
            rondAvecPrix.SetActive( false );
            atteinteOrNot = true;
        }
    }


    public void perleBought()
    {

        ressourcePicto.SetActive ( true );
        rondAvecPrix.SetActive( false );
        GrosRondBlanc.color = new Color32 ( 255, 185, 0, 255 );

        // Only the "etoile" item gets a gold icon. Others get a white one.
        if ( nomtyperessource == "etoile" )
        {
            ressource.color = new Color32 ( 255, 185, 0, 255 );
        }
        else
        {
            ressource.color = Color32White;
        }

        Halo.color = new Color32 ( 255, 255, 255, 135 );

        alreadyBought = true;
    }

    public void perleClicked ()
    {
        Halo.gameObject.SetActive ( true );
    }

    public void perleUNClicked ()
    {
        Halo.gameObject.SetActive ( false );
    }


    public void EmptyBulleChiffreAchetable (bool Achetable )
    {
        // Before the item is reachable this does nothing, so a change in buyability cannot reveal
        // an unreachable item.
        if ( atteinteOrNot )
        {
            EmptyBulleChiffreDevientAtteignable ( Achetable );
        }
        else
        {
            
        }
    }

}
