/*
 * Builds a mesh of three 2×2 quads in the XZ plane, stacked toward −z, and attaches it through a
 * new MeshFilter. Four base colours are set, and changeColor writes them as vertex colours. Within
 * each quad, colour i sits on its +z edge and colour i+1 on its −z edge, so each quad shades from
 * one colour to the next. Start must run before changeColor, because that is where the mesh and
 * arrays are created.
 */
using UnityEngine;

public class monQuadScript : MonoBehaviour {
    public Color startColor;
    public Color endColor;

    private Mesh mesh;
    private Color[] colors;
    private Color[] tableauCouleurs;


    void Start()
    {
        mesh = CreatePlaneMesh();
        gameObject.AddComponent<MeshFilter>();
        gameObject.GetComponent<MeshFilter>().mesh = mesh;
        // One colour per vertex, 12 in all. mesh.colors must match the vertex count.
        colors = new Color[mesh.vertices.Length];
        tableauCouleurs = new Color[4];
        tableauCouleurs[0] = new Color32(150, 47, 2, 255);
        tableauCouleurs[1] = new Color32(134, 129, 3, 255);
        tableauCouleurs[2] = new Color32(45, 106, 13, 255);
        tableauCouleurs[3] = new Color32(4, 56, 96, 255);
        changeColor();
    }

    void changeColor()
    {
        float valeurVariationGris = 0.01f;
        // Length−1 gives 3 passes, one per quad. The last base colour is only ever read as colour
        // i+1.
        for (int i = 0; i < tableauCouleurs.Length-1; i++)
        {
            // Raises red by 0.01/(2i+1)/8: 0.00125 for i=0, about 0.000417 for i=1, and 0.00025
            // for i=2.
            float calculVariation = valeurVariationGris / (i*2+1)/8;
            tableauCouleurs[i] = new Color(tableauCouleurs[i].r + calculVariation, tableauCouleurs[i].g, tableauCouleurs[i].b, 1);
            // Quad i uses vertices 4i to 4i+3. Vertices 4i and 4i+2 lie on the +z edge and get
            // colour i, and 4i+1 and 4i+3 get colour i+1.
            colors[i * 4] = tableauCouleurs[i];
            
            if(i+1 < tableauCouleurs.Length)
            {
                colors[1 + i * 4] = tableauCouleurs[i + 1];
                colors[2 + i * 4] = tableauCouleurs[i];
                colors[3 + i * 4] = tableauCouleurs[i + 1];

            }
        }
        mesh.colors = colors;
    }

    Mesh CreatePlaneMesh()
    {
        Mesh m = new Mesh();



        // Each quad spans x −1 to 1 and z 2 units deep, so together they cover z 1 down to −5 at y
        // 0. Neighbouring quads repeat their shared edge vertices instead of sharing indices.
        m.vertices = new Vector3[] {   new Vector3(1, 0, 1),
                                       new Vector3(1, 0, -1),
                                       new Vector3(-1, 0, 1),
                                       new Vector3(-1, 0, -1),
                                       new Vector3(1, 0, -1),
                                       new Vector3(1, 0, -3),
                                       new Vector3(-1, 0, -1),
                                       new Vector3(-1, 0, -3),
                                       new Vector3(1, 0, -3),
                                       new Vector3(1, 0, -5),
                                       new Vector3(-1, 0, -3),
                                       new Vector3(-1, 0, -5),
                                       
        };

        // The first quad maps the full unit square. The other two use only u = 1, with v going
        // from 1 to 0 along z.
        m.uv = new Vector2[] {         new Vector2 (1, 1),
                                       new Vector2 (1, 0),
                                       new Vector2 (0, 1),
                                       new Vector2 (0, 0),
                                       new Vector2 (1, 1),
                                       new Vector2 (1, 0),
                                       new Vector2 (1, 1),
                                       new Vector2 (1, 0),
                                       new Vector2 (1, 1),
                                       new Vector2 (1, 0),
                                       new Vector2 (1, 1),
                                       new Vector2 (1, 0),
        };

        // Two triangles per quad, split along the diagonal between its second and third vertex,
        // such as 0,1,2 and 2,1,3.
        m.triangles = new int[] {      0, 1, 2,
                                       2, 1, 3,
                                       4, 5, 6,
                                       6, 5, 7,
                                       8, 9, 10,
                                       10, 9, 11

        };
        return m;
    }
}
