/*
 * Spawns hurricane prefabs as children of this object: one at start, then, whenever 5 seconds have
 * passed since the last spawn, a coin flip each frame, where a success spawns and restarts the
 * timer.
 */
using UnityEngine;
using System.Collections.Generic;

public class ouraganGestionScript : MonoBehaviour {
	public GameObject ouraganPrefab;
	List<ouraganScript> ouragans;

	float dateDernierSpawn=0;
	float ecartSpawns=5f;

	// Use this for initialization
	void Start () {
	
		ouragans=new List<ouraganScript>();

		spawnOuragan();
	}
	
	// Update is called once per frame
	void Update () {

		//faire apparaitre un ouragan a intervalle donné
		if(Time.time-dateDernierSpawn>ecartSpawns){
			float dice=Random.Range(0f,1f);
			if(dice>0.5f){
				spawnOuragan();
				dateDernierSpawn=Time.time;
			}
		}
	}

	public void spawnOuragan(){

		// Random x within ±10.2 and y within ±6; the z given here is replaced by -10 after
		// parenting.
		Vector2 positionOuragan=new Vector3(Random.Range(-10.2f,10.2f),Random.Range(-6f,6f),-5f);
		GameObject ouraganInstance=Instantiate(ouraganPrefab, positionOuragan,Quaternion.identity)as GameObject;
	
		ouraganInstance.transform.SetParent(transform);
		ouraganInstance.transform.position=new Vector3(ouraganInstance.transform.position.x,ouraganInstance.transform.position.y,-10f);
		ouraganInstance.GetComponent<ouraganScript>().setupOuragan();

	}
}
