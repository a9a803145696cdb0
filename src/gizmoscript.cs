using UnityEngine;

public class gizmoscript : MonoBehaviour {
	
	public string gizmoname;
	
	//----------------------------------------------------------
	// On Draw Gizmos
	//----------------------------------------------------------
	public void OnDrawGizmos () {
		// gizmoname is the icon file name used by the editor.
		Gizmos.DrawIcon (transform.position, gizmoname);
		
		
	}
	
}
