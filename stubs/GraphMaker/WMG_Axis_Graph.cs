// Stand-in for the Graph Maker asset (WMG_* chart components), not the renderer: a line graph that
// holds its axes' settings and the series the game adds and fills; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class WMG_Axis_Graph : MonoBehaviour
{
    public WMG_Axis xAxis = new WMG_Axis();
    public WMG_Axis yAxis = new WMG_Axis();

    readonly List<WMG_Series> series = new List<WMG_Series>();

    /// <summary>Adds an empty series to the graph and returns it.</summary>
    public WMG_Series addSeries()
    {
        var s = new WMG_Series();
        series.Add(s);
        return s;
    }
}

public class WMG_Axis
{
    public bool hideGrid;
    public bool hideTick;
    public float AxisMaxValue;
}

/// <summary>One line of an axis graph: its points and how it would be drawn.</summary>
public class WMG_Series
{
    public WMG_List<Vector2> pointValues = new WMG_List<Vector2>();
    public Color lineColor = Color.white;
    public float lineScale = 1f;
    public float pointWidthHeight = 5f;
}
