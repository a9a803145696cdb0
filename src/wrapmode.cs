using UnityEngine;

public class wrapmode : MonoBehaviour {
	
	
	
	// Use this for initialization
	public void Awake () {
		
		// The default clip loops until it is stopped.
		animation.wrapMode = WrapMode.Loop;
		animation.Play ();
	}
	
	
	
}
