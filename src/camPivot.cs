/*
 * On start, finds the ball and its ballControl, creates the GUI prefab far below the playing area,
 * turns this pivot to the ball's rotation, and activates the ball and GUI cameras it finds by tag.
 * It also draws an editor icon at its position.
 */
using UnityEngine;

public class camPivot : MonoBehaviour {
	
	public float  sensitivity;
	public float deltaMouse;
	public GameObject ballObject;
	public GameObject camObject;
	public GameObject GUIPrefab;

	public GameObject GUIStorePrefab;
	public GameObject guiCamObject;
	public GameObject guiCamera;
	public GameObject ballCamera;
	public GameObject OrthoCamObject;
	public GUISkin myGUISkin2;
	public bool showScroll = true; 	
	public bool showMenu = true;
	public bool isNguiActive;
	
	public GameObject Menu;
	public GameObject Retry;
	public GameObject finishLevel;
	public GameObject inGameMenu;
	public Texture2D menuTexture_on;
	public Texture2D menuTexture_off;
	public ballControl bcInternalScript;
	public GameObject bcObj;
	
	
	//----------------------------------------------------------
	// Use this for initialization
	//----------------------------------------------------------
	public void Start () {
		
		bcObj = GameObject.FindWithTag("ball");			
		// The string lookup with "as" leaves the field null when no matching component is found.
		bcInternalScript = bcObj.GetComponent("ballControl") as ballControl;	
		// The field is overwritten with the created instance, so later reads see the scene copy
		// rather than the prefab.
		GUIPrefab = (GameObject)Instantiate(GUIPrefab,new Vector3(-.01f, -500.73f,0), Quaternion.Euler(0,0,0));	
		ballObject = GameObject.FindWithTag("ball");
		camObject = GameObject.FindWithTag("ballCam");	
		
		
		
		transform.rotation = ballObject.transform.rotation;
		
		ballCamera = GameObject.FindWithTag("ballCam");
		OrthoCamObject = GameObject.FindWithTag("guiCam"); 
		
		ballCamera.SetActive(true);
		OrthoCamObject.SetActive(true);
		
		
		Debug.Log("CURRENT LEVEL = " + Application.loadedLevelName);
		Debug.Log("SENDER = " + PlayerPrefs.GetString("SelectSender"));
	}
	
	public void OnDrawGizmos () {
		// The icon is drawn only in the Scene view, from a file found by name in the project's
		// Gizmos folder.
		Gizmos.DrawIcon (transform.position, "camcontrol.png");
	}
	

}
