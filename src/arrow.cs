/*
 * Shows the arrow material while the ball's static speeds are all exactly zero, and the invisible
 * one otherwise.
 */
using UnityEngine;

public class arrow : MonoBehaviour {

	public Material matArrow;
	public Material matInvisible;

	// Update is called once per frame
	void Update () {

		if(ballControl.speedX == 0 && ballControl.speedY == 0 && ballControl.speedZ == 0)
			gameObject.renderer.material = matArrow;
		else
			gameObject.renderer.material = matInvisible;

	}
}
