using UnityEngine;


public class selectanimation : MonoBehaviour {
	
		// Use this for initialization
	public void Start () {
		// The Animation component needs a clip named "idle".
		animation.Play ("idle");
	}
	
	
	
}
