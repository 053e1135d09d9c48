/*
 * Fossil energy type, named by its constructor; setProfondeur raises its discovery depth by one
 * per call.
 */
using UnityEngine;

public class TypeFossilesScript : TypeRessourceEnergetique {

    /// <summary>
    /// Starts at -1, so the first setProfondeur call makes it 0.
    /// </summary>
    public int profondeurDecouverte = -1;
      public int levelIntensiteEnergetique = 1;

    public TypeFossilesScript (string unNom)
    {
        nom = unNom; 
    }

    void Start () {
		
	}


    public void setProfondeur()
    {
        profondeurDecouverte++;
    }

}
