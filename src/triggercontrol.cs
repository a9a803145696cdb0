/*
 * When the ball enters this trigger, plays the hole sounds, sets the shared in-hole flag and
 * starts the GUI controller's gameOver; the local isInHole guard lets this happen once. When the
 * isSkillz pref is zero, it also saves the best score and star rating to per-level prefs and
 * resets the shared hit count. Otherwise it keeps the count and only copies it to lastScore.
 * LevelStars reads the best score just written, so saveDataInPrefs must run first.
 */
using UnityEngine;


public class triggercontrol : MonoBehaviour {
	
	public AudioClip ballInHole;
	public AudioClip apSound;
	public bool isInHole = false;
	public camPivot camInternalScript;
	public GameObject cam;
	public GUIController guiController;
	public GameObject gui;
	public int isSkillz;
	
	public void Start () {
		PlayerPrefs.SetInt("fromLevel",0);
		isSkillz = PlayerPrefs.GetInt("isSkillz");
		cam = GameObject.FindWithTag("camController");
		camInternalScript = cam.GetComponent("camPivot") as camPivot;
	}
		

	
    public void OnTriggerEnter (Collider ball) {
		
		// The GUI controller is looked up on each entry rather than at start.
		gui = GameObject.FindWithTag("GUIController");
		guiController =  gui.GetComponent("GUIController")as GUIController;
		
		if (!isInHole && ball.gameObject.tag == "ball") {
			audio.PlayOneShot (ballInHole);
			audio.PlayOneShot (apSound);
			game.isInHole = true;
			
			if(isSkillz == 0)
			{
				saveDataInPrefs();
				LevelStars();
				isInHole = true;
				game.lastScore = game.noOfHits;
				// Cleared only after both save methods have read it and lastScore has copied it.
				game.noOfHits = 0;
				StartCoroutine_Auto(guiController.gameOver());
			}
			
			else
			{
				game.lastScore = game.noOfHits;
				isInHole = true;
				StartCoroutine_Auto(guiController.gameOver());
			}
		}
    }
	
	public void saveDataInPrefs () {
		
		// first Time playing this level
		if(PlayerPrefs.GetInt(Application.loadedLevelName + "Score") == 0)
		{
			// GetInt returns 0 for a missing key, so a zero score is treated as no record yet.
			PlayerPrefs.SetInt(Application.loadedLevelName + "Score",game.noOfHits);
		}
		
		else {
			
			if(game.noOfHits <= PlayerPrefs.GetInt(Application.loadedLevelName + "Score"))
			{
				PlayerPrefs.SetInt(Application.loadedLevelName + "Score",game.noOfHits);
			}
		}
				
	}
	
	/// <summary>
	/// Stars are 3 below par, 2 at par and 1 at par plus one; worse scores write nothing and keep
	/// the stored rating. For example, par 4 and best 3 gives 3 stars.
	/// </summary>
	public void LevelStars () {
		
		int bestStroke = PlayerPrefs.GetInt(Application.loadedLevelName + "Score");
	    int parScore = PlayerPrefs.GetInt(Application.loadedLevelName + "Par");
		
		if(bestStroke == 0)
		{
			
			// its 3 star
			if(bestStroke < parScore)
			{				
				PlayerPrefs.SetInt(Application.loadedLevelName + "Star",3);
			}
			
			// its 2 star		
			if(bestStroke == parScore)
			{				
				PlayerPrefs.SetInt(Application.loadedLevelName + "Star",2);
			}
			
			
			if(bestStroke == parScore + 1)
			{
				PlayerPrefs.SetInt(Application.loadedLevelName + "Star",1);
			}			
			
		}
		
		else {
			
			// saveDataInPrefs has just lowered the best to this round's hits when they were not
			// worse, so this holds only when this round matched or beat the best.
			if(game.noOfHits <= bestStroke)
			{
				// its 3 star
				if(bestStroke < parScore)
				{				
					PlayerPrefs.SetInt(Application.loadedLevelName + "Star",3);
				}
				
				// its 2 star		
				if(bestStroke == parScore)
				{				
					PlayerPrefs.SetInt(Application.loadedLevelName + "Star",2);
				}			

				if(bestStroke == parScore + 1)
				{
					PlayerPrefs.SetInt(Application.loadedLevelName + "Star",1);
				}			
			}
		}
	}
	
}
