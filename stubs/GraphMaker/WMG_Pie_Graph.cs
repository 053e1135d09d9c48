// Stand-in for the Graph Maker asset (WMG_* chart components), not the renderer: a pie graph that
// holds its slices' labels, values and colours; nothing is drawn.
using UnityEngine;

public class WMG_Pie_Graph : MonoBehaviour
{
    public WMG_Legend legend = new WMG_Legend();
    public WMG_List<string> sliceLabels = new WMG_List<string>();
    public WMG_List<float> sliceValues = new WMG_List<float>();
    public WMG_List<Color> sliceColors = new WMG_List<Color>();

    /// <summary>Readies the graph; here there is nothing to build, the slices are only data.</summary>
    public void Init() { }
}

public class WMG_Legend
{
    public bool hideLegend;
}
