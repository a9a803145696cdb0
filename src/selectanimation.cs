using UnityEngine;


public class selectanimation : MonoBehaviour {
	
	public selectanimation () {
		
	}
		// Use this for initialization
	public void Start () {
		// The Animation component needs a clip named "idle".
		animation.Play ("idle");
	}
	
	
	
}
