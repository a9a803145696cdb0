/*
 * Creates the ball and the camera controller prefabs at this object's position and rotation when
 * it loads.
 */
using UnityEngine;

public class startscript : MonoBehaviour {
	
	public GameObject ball;
	public GameObject camControl;
	
	public void Awake () {
		Instantiate (ball, transform.position, transform.rotation);
		Instantiate (camControl, transform.position, transform.rotation);
		
	}

}
