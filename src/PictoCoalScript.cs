/*
 * Declares only fields for a resource pictogram: its country, canvas, position, image, text,
 * resource type and an oil sprite.
 */
using UnityEngine;

public class PictoCoalScript : MonoBehaviour {

    private countryClass lepays;
    private GameObject canvasOfMine;

    private Vector2 pozs;

    public GameObject imageCoal;
    public GameObject texteCoal;

    public string untypeDeRessource;

    private RessourceDecouverteTemporairement ressourceEnQuestion;

    public Sprite ImageOil;

}
