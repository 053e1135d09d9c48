/*
 * Builds a randomly laid-out node graph and turns its nodes into clickable perles of an upgrade or
 * level tree. setupliste configures the graph prefab, instantiates it under panel and caches its
 * nodes. Each later LaunchStart binds the next unused node to a name+level key in two dictionaries
 * and reads its links to find neighbouring node indices. displayFirstCOmpetence sets the starting
 * state, perleBought opens neighbours, and perleCliquee forwards clicks and tracks the selection.
 * setupModeChoixLevel switches gating from player points to player level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Linq;
using DG.Tweening;

public class WMG_RandomGraph : MonoBehaviour
{

	//graph prefab
	public GameObject emptyGraphPrefab;
    public WMG_Random_Graph graphrandom;


    public InGameMenuScript inGameMenuScript1;


    /// <summary>
    /// Index of the next node to bind. It advances once per accepted LaunchStart, so node order
    /// follows call order, and at most as many perles as nodes can be bound.
    /// </summary>
    private int indexduboutonmisajour; 

    private GameObject[] liste;


     private WMG_Node[] listeDeNodes; 

    public GameObject empytBulleChiffre;


    private Dictionary<string, gameMenuPerleScript> dicoDesPerlesByString;

    private Dictionary<int, gameMenuPerleScript> dicoDesPerlesByNumber;

    private bool alreadyStarted;

    public GameObject panel;

    private int levelactuelDuJoueur;

    private bool modePanelChoixLevel;

    private difficultyScreenScript difficultyScreenScript1;


    public void setupModeChoixLevel(int levelactueljoueur1,difficultyScreenScript difficultyScreenScript2)
    {
        modePanelChoixLevel = true;
        levelactuelDuJoueur = levelactueljoueur1;
        difficultyScreenScript1 = difficultyScreenScript2;
    }

    public void LaunchStart(string nomcomp,int level1,bool upgrade = false)
    {
        gameMenuPerleScript gpclickscript = null;


        // A key already bound is ignored, so repeated calls consume no node.
        if(dicoDesPerlesByString.TryGetValue( nomcomp+level1.ToString(),out gpclickscript))
        {
            return;
        }

        alreadyStarted = true;
         liste[indexduboutonmisajour].AddComponent<gameMenuPerleScript>();


        string keyy =nomcomp+level1.ToString();
        dicoDesPerlesByString.Add(keyy,liste[indexduboutonmisajour].GetComponent<gameMenuPerleScript>());

        dicoDesPerlesByNumber.Add(indexduboutonmisajour,liste[indexduboutonmisajour].GetComponent<gameMenuPerleScript>());



        liste[indexduboutonmisajour].GetComponent<Button>().onClick.AddListener(() => perleCliquee(nomcomp,level1,upgrade));

        liste[indexduboutonmisajour].transform.SetAsLastSibling();

        GameObject[] ctrlnode1liens = listeDeNodes[indexduboutonmisajour].links.ToArray();

        List<int> listeintneigh = new List<int>();

            for (int j = 0; j < ctrlnode1liens.Length; j++)
             {

                    ctrlnode1liens[j].GetComponent<Image>().color = new Color32(50, 50, 50, 255);
                      // After the first 8 characters are dropped, the first remaining character is
                      // taken as the separator between two node numbers. Trace for suffix "_3_12"
                      // on node 12: "3" is collected, the second '_' flips the flag, and "1" then
                      // "2" go to the second number. Node 3 is added on the first of those; after
                      // the loop 12 is parsed and skipped as the current node, leaving neighbour
                      // 3.
                      string suiteNomLien = ctrlnode1liens[j].name.Substring(8,ctrlnode1liens[j].name.Length-8);
                       int indexNoeudLie = 0;
                       string chiffresPremierNoeud = string.Empty;
                       string chiffresSecondNoeud = string.Empty;
                       bool secondSeparateurVu=false;


                      for(int k = 1;k<suiteNomLien.Length;k++)
                      {

                      if(suiteNomLien[0] != suiteNomLien[k])
                       {
                             if(secondSeparateurVu ==false)
                             {
                             chiffresPremierNoeud += suiteNomLien[k];
                             }
                             else
                             {
                             chiffresSecondNoeud +=suiteNomLien[k];
                             // Parsed on each character after the second separator; the
                             // neighbour is added on the first one only.
                             indexNoeudLie = int.Parse(chiffresPremierNoeud);
                                          if(indexNoeudLie !=  indexduboutonmisajour && chiffresSecondNoeud.Length == 1)
                                          {
                                                    listeintneigh.Add(indexNoeudLie);

                                           }
                             }

                        }
                        else
                        {
                        secondSeparateurVu =true;
                        }
                        }
                        // int.Parse throws if the part after the second separator is empty or not
                        // a number.
                        indexNoeudLie = int.Parse(chiffresSecondNoeud);
                                if(indexNoeudLie !=  indexduboutonmisajour)
                                {
                                         listeintneigh.Add(indexNoeudLie);

                                          }
             }

            liste[indexduboutonmisajour].GetComponent<Image>().preserveAspect = true;

        // Integer division happens before conversion: a 1080-pixel screen gives 216, and 1079
        // gives 215.
        float tailleBouton= Screen.height / 5;
        liste[indexduboutonmisajour].GetComponent<RectTransform>().sizeDelta = new Vector2(tailleBouton,tailleBouton);

        // Node 0 keeps its image colour; every later node starts dimmed like its links.
        if(indexduboutonmisajour!=0)
        {
            liste[indexduboutonmisajour].GetComponent<Image>().color = new Color32(50, 50, 50, 255);
        }

                liste[indexduboutonmisajour].GetComponent<gameMenuPerleScript>().setupPerle(nomcomp , empytBulleChiffre,nomcomp,ctrlnode1liens,listeintneigh,level1,upgrade);



        indexduboutonmisajour++;



    }



    public void displayFirstCOmpetence(bool modelibrechoisi= false)
    {
        if(!modelibrechoisi)
        {
        if(modePanelChoixLevel)
        {
          int indexEtoile=0;
        // The clamp changes the field itself, so later updatePerles calls pass at most 7.
        if(levelactuelDuJoueur>6)
        {
            levelactuelDuJoueur=6;
        }

        // Example at level 3: etoile0 to etoile2 are bought and etoile3 becomes reachable. At
        // level 6 or more, all six are bought and none is made reachable.
        for(indexEtoile = 0 ; indexEtoile<levelactuelDuJoueur ; indexEtoile++)
        {
            dicoDesPerlesByString["etoile"+indexEtoile].perleBought();
        }
        if(indexEtoile<6)
        {
        dicoDesPerlesByString["etoile"+indexEtoile].updatePerleDevientAtteignable(levelactuelDuJoueur);
        }
        }
        else
        {
       // Outside level-choice mode, only the coal perle at level 0 is opened, against the player's
       // points.
       dicoDesPerlesByString[TypeRessourceEnergetique.coalEnergy+"0"].updatePerleDevientAtteignable(PointsPlayerGestion.instance.pointsPlayer);
        }
        updatePerles();
        }
        else
        {
            // Free mode marks the first two stars bought and skips updatePerles.
            for(int i=0;i<2;i++)
            {
            dicoDesPerlesByString["etoile"+i].perleBought();
            }
        }


    }

    public void updatePerles(bool cestuneetoile=false)
    {
        if(alreadyStarted)
        {
        // The loop counter is used as a key, which matches the consecutive indices LaunchStart
        // assigns from 0.
        for(int i = 0;i<dicoDesPerlesByNumber.Count;i++)
        {
        if(!modePanelChoixLevel)
        {
        dicoDesPerlesByNumber[i].updatePerle(PointsPlayerGestion.instance.pointsPlayer);
        }
        else
        {
        dicoDesPerlesByNumber[i].updatePerle(levelactuelDuJoueur+1);
        }
        }
        }
    }


    /// <summary>
    /// Sets neighbour, angle and link-length settings on the prefab before instantiating it, so the
    /// clone takes them. Lengths scale with screen height: at 1080 pixels, links are 196.4 to 432
    /// long with 166.2 padding.
    /// </summary>
    public void setupliste(int nbNoeuds,int minnumbneigbhoornumb = 4,int maxnumbneigbhoornumb = 5,int maxanglerange = 360)
    {
      dicoDesPerlesByString = new Dictionary<string, gameMenuPerleScript>();
      dicoDesPerlesByNumber = new Dictionary<int, gameMenuPerleScript>();

       WMG_Random_Graph randomGraph1 = emptyGraphPrefab.GetComponent<WMG_Random_Graph>();
       randomGraph1.minRandomNumberNeighbors = minnumbneigbhoornumb;
       randomGraph1.maxRandomNumberNeighbors = maxnumbneigbhoornumb;
       randomGraph1.maxAngleRange = maxanglerange;

       randomGraph1.minRandomLinkLength = Screen.height / 5.5f;
       randomGraph1.maxRandomLinkLength = Screen.height / 2.5f;
       randomGraph1.noNodeIntersectionRadiusPadding = Screen.height / 6.5f;

       randomGraph1.numNodes = nbNoeuds;

       GameObject go;
       go = Instantiate(emptyGraphPrefab);

        go.transform.SetParent(panel.transform, false);
        graphrandom = go.GetComponent<WMG_Random_Graph>();

        graphrandom.numNodes = nbNoeuds;

        liste = graphrandom.NodesParent.ToArray();

        listeDeNodes = new WMG_Node[liste.Length];

        for(int i = 0 ; i<liste.Length ; i++)
        {
            listeDeNodes[i] = liste[i].GetComponent<WMG_Node>();
        }
    }

     public void perleBought(string nom,int level)
     {
         // The returned numbers are used as node-index keys, so each must belong to a bound perle.
         List<int> numerosVoisins =  dicoDesPerlesByString[nom+level.ToString()].perleBought();


         for(int i = 0;i<numerosVoisins.Count;i++)
         {
         dicoDesPerlesByNumber[numerosVoisins[i]].updatePerleDevientAtteignable(PointsPlayerGestion.instance.pointsPlayer);
         }

         updatePerles();


     }

      public bool returnIfPerleEstAtteignable(string nom,int level)
     {
         return dicoDesPerlesByString[nom+level.ToString()].emptyBulleChiffreScript.returnIfPerleEstAtteignable();
     }

     string perleClickedString = string.Empty;

     public void resetAffichageSelector()
     {
        if(perleClickedString != string.Empty)
        {
            dicoDesPerlesByString[perleClickedString].perleUNClicked();
        }

        perleClickedString = string.Empty;
     }

     public void perleCliquee(string nom , int level,bool upgrade)
    {

        // Stars go to the difficulty screen, which must have been set by setupModeChoixLevel;
        // everything else goes to the in-game menu.
        if(nom != "etoile")
        {
     inGameMenuScript1.boutonSelected(nom, level,upgrade );
        }
    else
    {
    difficultyScreenScript1.clickedStar(level);
    }


                // The previous selection is unclicked first, so clicking the same perle again
                // unclicks and then reclicks it.
                if(perleClickedString != string.Empty)
                 {
                     dicoDesPerlesByString[perleClickedString].perleUNClicked();
                 }


                perleClickedString = nom + level.ToString();

        dicoDesPerlesByString[nom+level].perleClicked();
    }

}
