/*
 * Creates the joystick prefab, then each frame after Update turns this object about the vertical
 * axis by the joystick's horizontal input and keeps it on the ball.
 */
using UnityEngine;

public class camRotate : MonoBehaviour {
	
	// public variables
	public GameObject ballObject;
	public float xSpeed = 100.0f;
	
	
	
	// "private variables"
	private float x;
	private float y;
	
	// joystick
	public GameObject theJoystick;
	public Joystick rotateJoystick;
	
	// Use this for initialization

	public void Start () {
		
		Instantiate(theJoystick, transform.position, transform.rotation);
		
		ballObject = GameObject.FindWithTag("ball");
		
		transform.rotation = ballObject.transform.rotation;
		
		// The field now points to the instance found by the "tPad" tag rather than to the prefab.
		theJoystick = GameObject.FindWithTag("tPad");
		rotateJoystick = theJoystick.GetComponent(typeof(Joystick)) as Joystick;
		
		theJoystick.transform.position = new Vector3(0,0,0);
		
		
		// adjust Joystick if on iPad
		if(Screen.width > 1224)
		{
			theJoystick.transform.localScale = theJoystick.transform.localScale + new Vector3(.12f, .08f, 0);
			theJoystick.transform.position = new Vector3 (.1f, .04f, 0);	
		}
		
	}
	
	
	
	public void LateUpdate () {
		
		// x gathers input over time; for example, full right input of 1 at xSpeed 100 adds about
		// 100 per second.
		x += Time.smoothDeltaTime * rotateJoystick.position.x * xSpeed;
		
		// EulerAngles takes radians, so x is converted from degrees before the fixed offset is
		// added.
		var rotation = Quaternion.EulerAngles(0f, x*Mathf.Deg2Rad + 179.067f, 0);
		
		// Rotating a zero vector gives zero, so the position always equals the ball's position.
		var position = (rotation * new Vector3(0f, 0.0f, 0f)) + ballObject.transform.position;

		transform.rotation = rotation;
		transform.position = position;
		
	}

}
