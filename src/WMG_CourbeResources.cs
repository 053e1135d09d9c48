/*
 * Keeps a monthly line chart of named reserves plus their total. Twenty-four series are made
 * lazily: the first 23 are slots claimed by reserve name, and the last holds the sum.
 * updateDatasCourbe only stores a pending value per name. updateCourbeUpTo60Months then appends
 * one point to every series, grows the axes and reports the total, and displayCurb copies the
 * point lists into the chart and shows it. updateCourbeUpTo60Months does not create the series, so
 * one of the other two must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class WMG_CourbeResources : MonoBehaviour
{

	//graph prefab
	public GameObject emptyGraphPrefab;
    private WMG_Axis_Graph graphStacked;


    private bool alreadyStarted;

    public InGameMenuScript inGameMenuScript1;

	private SerieResourceGraph[] listeDesSeries;

    public GameObject panelBas;

    /// <summary>
    /// Y-axis maximum; it starts at 25 and only rises, to the largest monthly total seen.
    /// </summary>
    private float higherNumberOtherAll = 25f;

    /// <summary>
    /// X-axis maximum; it grows by one per month from 25 until it reaches maxcreneauEnX, 60.
    /// </summary>
    private float higherINXAXIS = 25f;
      private float maxcreneauEnX = 60f;

    private int sommeDesValeursSurLe23emeSlot;

    public GameObject bulleResource;

    public BtGraphScript btgraph;

    public bool courbeActive;

    public void StartForTheFirstTime()
    {
         GameObject go;
         go = Instantiate(emptyGraphPrefab);
         go.transform.SetParent(transform, false);
         graphStacked = go.GetComponent<WMG_Axis_Graph>();
         graphStacked.yAxis.hideGrid = false;
         graphStacked.yAxis.hideTick = true;

        // Index 23 is the total; loops bounded by Length-1 skip it.
        listeDesSeries = new SerieResourceGraph[24];

        for(int i = 0;i<listeDesSeries.Length;i++)
        {
            listeDesSeries[i] = new SerieResourceGraph();
            listeDesSeries[i].serie = graphStacked.addSeries();

            listeDesSeries[i].listvaleurs = new List<Vector2>();
             // Each series starts with 25 zero points at x 0 to 24.
             for(int j = 0;j<higherINXAXIS;j++)
             {
                 listeDesSeries[i].listvaleurs.Add(new Vector2(j,0f));
            }

            listeDesSeries[i].serie.pointWidthHeight = 0;
            // The line stays invisible until a reserve claims the slot and gives it a colour; the
            // total turns yellow in displayCurb.
            listeDesSeries[i].serie.lineColor = new Color32(0, 0 ,0, 0);
            listeDesSeries[i].serie.lineScale = 2f;
        }

        alreadyStarted = true;

        panelBas.transform.transform.SetAsLastSibling();
    }

  

    public void displayCurb()
    {

          if(!alreadyStarted)
         {
             StartForTheFirstTime();
             alreadyStarted = true;
         }

          updateAFfichage();

          graphStacked.xAxis.AxisMaxValue = higherINXAXIS;

         graphStacked.yAxis.AxisMaxValue = higherNumberOtherAll;

         int indexTotal = listeDesSeries.Length-1;
          listeDesSeries[indexTotal].serie.lineColor = new Color32(255, 216 ,0, 255);

         this.gameObject.SetActive(true);
    }

    public void updateAFfichage()
     {

        for(int i = 0;i<listeDesSeries.Length;i++)
        {
            listeDesSeries[i].serie.pointValues.SetList(listeDesSeries[i].listvaleurs);
         }

     }

    /// <summary>
    /// Frees the first slot with this name; its old points remain, and it receives zeros each month
    /// until it is claimed again.
    /// </summary>
    public void destroyReferenceNomCourbe(string unNomDePays_UnNomDeCompetenceCoal1ParExemple )
    {

        for(int i = 0;i<listeDesSeries.Length-1;i++)
        {

            if(listeDesSeries[i].NomDeLaReserve == unNomDePays_UnNomDeCompetenceCoal1ParExemple)
            {

                 listeDesSeries[i].NomDeLaReserve = "unassigned";
                break;
            }
        }

    }

    /// <summary>
    /// Stores this month's value for a named reserve; the point is only added when
    /// updateCourbeUpTo60Months runs.
    /// </summary>
    public void updateDatasCourbe(int uneValeur,string unNomDePays_UnNomDeCompetenceCoal1ParExemple,string typeEnergie)
    {
        if(!alreadyStarted)
         {
             StartForTheFirstTime();
             alreadyStarted = true;
         }

         if(uneValeur>0)
         {
         courbeActive = true;
         }
         bool lisExisteDeja=false;

        // 99 marks that no slot is free. Without a match the loop scans all 23 slots, so a new
        // name claims the highest-index free one; if none is free, the value is dropped.
        int dernierIndexLibre=99;

        for (int i = 0; i < listeDesSeries.Length-1; i++)
        {
            if (listeDesSeries[i].NomDeLaReserve==unNomDePays_UnNomDeCompetenceCoal1ParExemple)
            {
                 lisExisteDeja=true;
                setValueInTheSerie(i,uneValeur);
                // The colour follows the latest type: nuclear gets one colour, and every other
                // type is drawn white.
                if(typeEnergie == TypeRessourceEnergetique.nuclearEnergy)
                {
                    listeDesSeries[i].serie.lineColor = new Color32(250, 100, 250, 255);
                }
                else
                {
                    listeDesSeries[i].serie.lineColor = new Color32(255, 255, 255, 255);
                }
                break;
            }

            if(listeDesSeries[i].NomDeLaReserve=="unassigned")
            {
                 dernierIndexLibre = i;
            }
        }

     if(!lisExisteDeja&& dernierIndexLibre!=99)
     {
         listeDesSeries[dernierIndexLibre].NomDeLaReserve = unNomDePays_UnNomDeCompetenceCoal1ParExemple;
         if(typeEnergie == TypeRessourceEnergetique.nuclearEnergy)
         {
             listeDesSeries[dernierIndexLibre].serie.lineColor = new Color32(250, 100, 250, 255);
         }
         else
         {
             listeDesSeries[dernierIndexLibre].serie.lineColor = new Color32(255, 255, 255, 255);
         }
         setValueInTheSerie(dernierIndexLibre,uneValeur);
     }
     }

     public void setValueInTheSerie(int i,int uneValeur)
     {
         // Several calls in one month overwrite each other; only the last value is appended.
         listeDesSeries[i].valeurStocked = uneValeur;
         listeDesSeries[i].tourOkDOne = true;
     }

     /// <summary>
     /// Appends one point at x = higherINXAXIS - 1 and slides the window once it is full. Trace:
     /// after 35 months the axis is 60, with 60 points at x 0 to 59. The next call shifts them to
     /// -1 to 58, appends at 59 and removes the point at -1, keeping 60 points.
     /// </summary>
     public void complete(int i ,int uneValeur)
     {
          for(int j = 0;j<listeDesSeries[i].listvaleurs.Count;j++)
             {
                 if(listeDesSeries[i].listvaleurs.Count>=maxcreneauEnX)
                 {
                 listeDesSeries[i].listvaleurs[j] = new Vector2(listeDesSeries[i].listvaleurs[j].x-1 , listeDesSeries[i].listvaleurs[j].y);
                 }
               }

                   listeDesSeries[i].listvaleurs.Add(new Vector2(higherINXAXIS-1 , uneValeur));

                    if(listeDesSeries[i].listvaleurs.Count>maxcreneauEnX)
                     {
                     listeDesSeries[i].listvaleurs.RemoveAt(0);
                     }
     }

    public void updateCourbeUpTo60Months()
    {


        if(higherINXAXIS<maxcreneauEnX)
        {
        higherINXAXIS += 1;
         graphStacked.xAxis.AxisMaxValue = higherINXAXIS;
        }

        for (int i = 0; i < listeDesSeries.Length-1; i++)
        {

            // Series with no value this month, including free slots, get a 0 point; the flag is
            // cleared below, so each month needs a fresh value.
            if (listeDesSeries[i].tourOkDOne == false)
            {

                complete(i , 0);

            }
            else
            {
                         complete(i , listeDesSeries[i].valeurStocked);
                         sommeDesValeursSurLe23emeSlot += listeDesSeries[i].valeurStocked;



            }



            listeDesSeries[i].tourOkDOne = false;
         }

         complete(listeDesSeries.Length-1 , sommeDesValeursSurLe23emeSlot);


                // Example: slots holding 10, 40 and 5 give a total of 55, which lifts the y-axis
                // from 25 to 55.
                if(higherNumberOtherAll < sommeDesValeursSurLe23emeSlot)
                {
                       higherNumberOtherAll = sommeDesValeursSurLe23emeSlot;
                   graphStacked.yAxis.AxisMaxValue =higherNumberOtherAll ;
                }


                btgraph.gibValeurModified(sommeDesValeursSurLe23emeSlot);
               sommeDesValeursSurLe23emeSlot = 0;

    }



}
