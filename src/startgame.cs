/*
 * Creates the game and music prefabs only when no object with that tag exists yet, so reloading
 * the scene adds no copies.
 */
using UnityEngine;


public class startgame : MonoBehaviour {
	
	public GameObject game;
	public GameObject music;
	
	public void Awake () {
		if(GameObject.FindWithTag ("game") == null)
			Instantiate (game, new Vector3 (0,0,0), Quaternion.identity);
		
		if(GameObject.FindWithTag ("music") == null)
			Instantiate (music, new Vector3 (0,0,0), Quaternion.identity);
	}

}
