// Stand-in for the Graph Maker asset (WMG_* chart components), not the renderer: the list type its
// graphs keep their data in (series points, pie slices).
using System.Collections.Generic;

/// <summary>A list of graph data; SetList replaces the content with a copy of the given values.</summary>
public class WMG_List<T> : List<T>
{
    public void SetList(IEnumerable<T> values)
    {
        Clear();
        if (values != null) AddRange(values);
    }
}
