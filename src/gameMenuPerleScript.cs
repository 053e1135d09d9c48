/*
 * One node in an upgrade tree. setupPerle works out its cost and spawns a numbered bubble as its
 * child. The update methods then pass the player's money to that bubble to show whether the node
 * is reachable or affordable. perleBought marks the node bought once, turns its link images white
 * and returns the indices of neighbouring nodes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class gameMenuPerleScript : MonoBehaviour
{
    Image imagePerle;
    public bool AlreadyBought = false;
    public string nomcompetence;
    GameObject emptyBulle;
    public emptyBulleChiffre emptyBulleChiffreScript ;
    GameObject[] listeDesLinks;
    List<int> listeDesIndexDesVoisins;
    int coutcompetence;
    int level;
    public bool upgrade=false;

    public void setupPerle(string nomComp, GameObject bulleToInstantiate, string nomRessource, GameObject[] listeDesLinks1, List<int> listeDesIndexDesVoisins1, int level1,  bool upgrade1 = false)
    {
        level = level1;
        nomcompetence = nomComp;
        upgrade = upgrade1;
        // For "etoile" the cost is the level itself. Every other name gets its cost from the
        // resource type table for that level and upgrade flag.
        if (nomComp != "etoile") coutcompetence = TypeRessourceEnergetique.returnCoutSelonType(nomcompetence, level, upgrade); else coutcompetence = level;
        listeDesLinks = listeDesLinks1;
        listeDesIndexDesVoisins = listeDesIndexDesVoisins1;
        emptyBulle = Instantiate(bulleToInstantiate);
        // Passing false keeps the bubble's local layout instead of preserving its world position.
        emptyBulle.transform.SetParent(transform, false);
        emptyBulleChiffreScript = emptyBulle.GetComponent<emptyBulleChiffre>();
        emptyBulleChiffreScript.setupbullechiffre(coutcompetence, new Color32(56,190,45,255), nomRessource, level);
    }
    public void updatePerleDevientAtteignable(int argentPlayer)
    {
        // Reachability is updated even after purchase, unlike the affordability check below.
        emptyBulleChiffreScript.EmptyBulleChiffreDevientAtteignable(argentPlayer >= coutcompetence);
    }
    public void updatePerle(int argentPlayer)
    {
        if (!AlreadyBought)
        {
            // Only unbought nodes refresh their buyable state.
            emptyBulleChiffreScript.EmptyBulleChiffreAchetable(argentPlayer >= coutcompetence);
        }
    }
    public void perleClicked()
    {
        emptyBulleChiffreScript.perleClicked();
    }
    public void perleUNClicked()
    {
        emptyBulleChiffreScript.perleUNClicked();
    }
    /// <summary>
    /// A repeat call skips the recolouring but still returns the same neighbour list.
    /// </summary>
    public List<int> perleBought()
    {
        if (!AlreadyBought)
        {
            AlreadyBought = true;
            emptyBulleChiffreScript.perleBought();
            for (int i = 0; i < listeDesLinks.Length; i++)
            {
                listeDesLinks[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
            }
        }
        return listeDesIndexDesVoisins;
    }
}
