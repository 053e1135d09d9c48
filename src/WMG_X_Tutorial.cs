/*
 * Shows a three-slice pie of fossil, nuclear and green shares. updateDatasPie stores the values
 * and lazily creates the lists. displayCurb builds a new pie from the prefab only when the values
 * sum above zero; otherwise it leaves the no-data canvas as it is. closeCurb destroys that pie if
 * the last displayCurb built one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq.Expressions;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class WMG_X_Tutorial : MonoBehaviour
{

	//graph prefab
	public GameObject emptyGraphPrefab;
    public WMG_Pie_Graph graphPie;


    private bool alreadyStarted;

    public GameObject panelBas;

    private float valFossile;
    private float valNuclear;
    private float valGreen;

	List<Color> colorsPerSeries;
	List<string> labels;
	List<float> graphData;

    public GameObject bulleNomRessource;

    public GameObject canvasNoInfoYet;

    private float valSomme;

    private GameObject graphGO;

    public void StartForTheFirstTime()
    {

        alreadyStarted = true;

        graphData = new List<float>();
		graphData.Add( 0f );
		graphData.Add( 0f );
		graphData.Add( 0f );

		// Setup Colors
		colorsPerSeries = new List<Color>();
		colorsPerSeries.Add(new Color32( 255, 255, 255,255 ) );
		colorsPerSeries.Add(new Color32( 255, 0, 195,255  ) );
        colorsPerSeries.Add(new Color32( 0, 255, 0 , 255 ) );

		// Setup Labels
		labels= new List<string>();
		labels.Add( "fossile" );
		labels.Add( "nuclear" );
		labels.Add( "green" ) ;

        panelBas.transform.transform.SetAsLastSibling();

    }





    public void displayCurb()
    {
        if(!alreadyStarted)
        {
        StartForTheFirstTime();

        }

        valSomme = 0f;
        for(int i = 0; i < graphData.Count;i++)
        {
            valSomme += graphData[i];
        }

        // Each call with data instantiates a fresh graph, and graphGO keeps only the newest, so
        // each such displayCurb needs a closeCurb before the next.
        if(valSomme > 0)
        {

        canvasNoInfoYet.SetActive(false);

        graphGO = Instantiate(emptyGraphPrefab);
        graphGO.transform.SetParent(transform, false);
        graphPie = graphGO.GetComponent<WMG_Pie_Graph>();
        graphPie.Init();
        graphPie.legend.hideLegend= true;
        graphPie.sliceLabels.SetList(labels);
        graphPie.sliceValues.SetList(graphData);
		graphPie.sliceColors.SetList(colorsPerSeries);

        // Every text in the new pie is resized to fit its box.
        Text[] textComponents = graphGO.GetComponentsInChildren<Text>();
        for(int i=0;i<textComponents.Length;i++)
        {
            textComponents[i].resizeTextForBestFit = true;
        }

        }
    }

    public void closeCurb()
    {
        if(valSomme > 0)
        {
        Destroy(graphGO);
        }
    }

    /// <summary>
    /// Parameter order differs from slice order: updateDatasPie(30, 50, 20) stores [30, 20, 50] as
    /// fossile, nuclear, green, a sum of 100.
    /// </summary>
    public void updateDatasPie(int fo,int green ,int violet)
    {

        valFossile = fo;
        valNuclear = violet;
        valGreen = green;

        if(!alreadyStarted)
        {
        StartForTheFirstTime();

        }

         graphData[0]=valFossile;

        graphData[1]=valNuclear;

        graphData[2]=valGreen;

        // Labels and colours are rewritten with their starting values on every update.
        labels[0] = "fossile";

        labels[1] = "nuclear";

        labels[2] = "green";

        colorsPerSeries[0] = new Color32( 255, 255, 255,255 );

        colorsPerSeries[1] = new Color32( 255, 0, 195,255 );

        colorsPerSeries[2] = new Color32( 0, 255, 0 , 255 );

    }




}
