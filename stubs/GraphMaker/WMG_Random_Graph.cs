// Stand-in for the Graph Maker asset (WMG_* chart components), not the renderer: a random graph of
// numNodes nodes, built when the component wakes (so in a clone made by Instantiate). Each node is a
// child object with an Image, a Button and a WMG_Node; each link a child object with an Image named
// WMG_Link_<a>_<b> (a < b), kept in both nodes' links. Nothing is laid out or drawn.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WMG_Random_Graph : MonoBehaviour
{
    public int numNodes;
    public int minRandomNumberNeighbors = 1;
    public int maxRandomNumberNeighbors = 3;
    public float maxAngleRange = 360f;
    public float minRandomLinkLength = 100f;
    public float maxRandomLinkLength = 200f;
    public float noNodeIntersectionRadiusPadding;

    /// <summary>The node objects, in creation order (index i is node i).</summary>
    public List<GameObject> NodesParent = new List<GameObject>();

    void Awake()
    {
        NodesParent = new List<GameObject>();
        var nodes = new List<WMG_Node>();
        int max = Math.Max(1, Math.Max(minRandomNumberNeighbors, maxRandomNumberNeighbors));

        // Every node after the first is joined to an earlier one, so the graph is connected: to a
        // random earlier node that still has room, else to the latest one with the fewest links
        // (with one neighbour each, that makes a chain).
        for (int i = 0; i < numNodes; i++)
        {
            WMG_Node node = NewNode(i);
            nodes.Add(node);
            if (i == 0) continue;
            var room = new List<int>();
            for (int j = 0; j < i; j++) if (nodes[j].links.Count < max) room.Add(j);
            int parent = room.Count > 0 ? room[UnityEngine.Random.Range(0, room.Count)] : Fewest(nodes, i);
            Link(nodes, parent, i);
        }

        // Then each node gets links up to its own random count, to nodes that still have room.
        for (int i = 0; i < numNodes; i++)
        {
            int wanted = Math.Min(UnityEngine.Random.Range(minRandomNumberNeighbors, max + 1), numNodes - 1);
            while (nodes[i].links.Count < wanted)
            {
                var free = new List<int>();
                for (int j = 0; j < numNodes; j++)
                    if (j != i && nodes[j].links.Count < max && !Linked(nodes[i], i, j)) free.Add(j);
                if (free.Count == 0) break;
                Link(nodes, i, free[UnityEngine.Random.Range(0, free.Count)]);
            }
        }
    }

    WMG_Node NewNode(int index)
    {
        var go = new GameObject("WMG_Node_" + index);
        go.transform.SetParent(transform, false);
        go.AddComponent<Image>();
        go.AddComponent<Button>();
        NodesParent.Add(go);
        return go.AddComponent<WMG_Node>();
    }

    static int Fewest(List<WMG_Node> nodes, int count)
    {
        int best = count - 1;
        for (int j = count - 1; j >= 0; j--) if (nodes[j].links.Count < nodes[best].links.Count) best = j;
        return best;
    }

    static bool Linked(WMG_Node node, int a, int b)
    {
        return node.links.Exists(l => l.name == LinkName(a, b));
    }

    static string LinkName(int a, int b) { return "WMG_Link_" + Math.Min(a, b) + "_" + Math.Max(a, b); }

    void Link(List<WMG_Node> nodes, int a, int b)
    {
        var go = new GameObject(LinkName(a, b));
        go.transform.SetParent(transform, false);
        go.AddComponent<Image>();
        nodes[a].links.Add(go);
        nodes[b].links.Add(go);
    }
}

/// <summary>A node of a random graph: the link objects that touch it.</summary>
public class WMG_Node : MonoBehaviour
{
    public List<GameObject> links = new List<GameObject>();
}
