/*
 * Holds one chart line's points, its pending monthly value and its owning reserve name.
 */
using System.Collections.Generic;
using UnityEngine;

public class SerieResourceGraph
{

  public WMG_Series serie;
  public List<Vector2> listvaleurs;
  public bool tourOkDOne;
  public int valeurStocked;
  public string NomDeLaReserve = "unassigned";

}
