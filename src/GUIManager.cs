/*
 * Keeps one reachable GUIManager and handles button releases. Instance returns the cached object,
 * searching the scene on first use. Start counts managers, and only the first records itself.
 * ButtonUp matches the button's name: "CourseEasy" starts a coroutine that waits half a second and
 * then loads "EasyB2".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class GUIManager : MonoBehaviour 
{
	public Renderer overlay;
	
	public GameObject[] guiSkillzHiddenObjects;
	
	public tk2dTextMesh bestDist;
	
	public Texture2D[] menuTextures;
	
	public GameObject[] mainMenuElements;
	
	public tk2dTextMesh[] shopTexts;
	public int[] shopPrices;
	public GameObject[] shopElements;
	
	public GameObject[] startPowerUps;
	
	public tk2dTextMesh guiCoinTexts;
	public tk2dTextMesh guiDistanceTexts;
	public GameObject[] mainGUIElements;
	public GameObject[] pauseElements;

	public GameObject finishMenu;
	public GameObject finishSkillz;
	public tk2dTextMesh finishDistance;
	public tk2dTextMesh finishCoin;
    public tk2dTextMesh finishScore;
    
    public GameObject[] missionNotification;
    public tk2dTextMesh[] missionTexts;
    public tk2dTextMesh[] missionStatus;
	
	/// <summary>
	/// Static, so shared by every GUIManager and never decremented here.
	/// </summary>
	private static int instances = 0;
	
    private bool canClick=true;

	private static GUIManager myInstance = null;

	public static GUIManager Instance{
		get{
			if(myInstance == null){
				// The lazy lookup means Instance can return an object before its Start has run.
				myInstance = (GUIManager) FindObjectOfType(typeof(GUIManager));
			}
			return myInstance;
		}
	}
	
	public GameObject GUIStoreController;
	public GUIStoreController stInternalScript;
	public string productName;
	
	private int revmobTrigger;
	
	void  Start (){

		instances++;
		if( instances > 1){
			Debug.Log("Warning: There are more than one GUIManager at the level");
		}else{
			myInstance=this;
		}
	}
	
	void Update () 
	{
	}
	
	private IEnumerator MainMenu (){
		yield return new WaitForSeconds (0.5f);
		
		Application.LoadLevel ("EasyB2");
	}

    public void ButtonDown (Transform button)
	{
        if(!canClick){
            return;
        }
	}
	
	
	
	public void ButtonUp (Transform button)
	{
        if(!canClick){
            return;
        }

        switch(button.name )
		{
			case "CourseEasy":
				// The coroutine is started by its name as a string, so renaming MainMenu breaks
				// this call without a compile error.
				StartCoroutine ("MainMenu");
				break;
			default:
				break;
		}
	}	
}
