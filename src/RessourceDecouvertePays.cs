/*
 * Holds a list of resource discoveries, storing the caller's list reference rather than a copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class RessourceDecouvertePays {

	public List<RessourceDecouverteTemporairement> listeDesDecouvertes;

	public RessourceDecouvertePays(List<RessourceDecouverteTemporairement> uneListe)
	{
		listeDesDecouvertes = uneListe;
	}
}
