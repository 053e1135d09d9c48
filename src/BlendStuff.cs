/*
 * Holds inspector-set fields with no methods: surface textures with default size, destination
 * materials, a painting script reference and a static country array.
 */
using UnityEngine;

public class BlendStuff : MonoBehaviour {

	public Texture2D[]					SurfaceTexture;
	public int							SurfaceTextureWidth = 3958;
	public int							SurfaceTextureHeight = 2596;
	public static countryClass[] tousLesPays;
	public Material[] DestMat;
	public GameObject gestionDesReserves;
	public PeindreSurMAP_Script peindresurmapscript;
	public Vector2[][] tousLesPaysContenantTousLesVectorsDeVilles;


}
