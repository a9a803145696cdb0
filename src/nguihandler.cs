/*
 * On load, gives the starting boost counts the first time firstLaunch is zero, then fills the par
 * and best-score labels from per-level prefs. Each frame it refreshes the shot count and the
 * star-count labels.
 */
using UnityEngine;

public class nguihandler : MonoBehaviour {
	
	public tk2dTextMesh shotTextMesh; 
	public tk2dTextMesh parTextMesh; 
	public tk2dTextMesh bestTextMesh;
	public tk2dSprite retrySprite;
	public tk2dSprite jumpSprite;
	public tk2dTextMesh hallPassMesh;
	public tk2dTextMesh[] starCountText;

	public void  Awake (){
		
		int firstLaunch = PlayerPrefs.GetInt("firstLaunch");
		
		if(firstLaunch == 0)
		{
			print ("First time this app has been launch - giving user teaser boosts");
			PlayerPrefs.SetInt("firstLaunch",1);
			PlayerPrefs.SetInt("shotRetry",5);
			PlayerPrefs.SetInt("jumpBall", 5);
			PlayerPrefs.SetInt("hallPass", 3);
		}
		
		else
			print ("This user has already received freebies - doing nothing.");
		
		
		int  parScore = PlayerPrefs.GetInt (Application.loadedLevelName + "Par");
		
		// A par below 3 is shown one lower: a stored 2 shows 1, and a missing pref, read as 0,
		// shows -1.
		if (parScore >= 3) {
			parTextMesh.text = parScore.ToString ();
			parTextMesh.Commit ();
		} 
		
		else {
			parScore--;
			parTextMesh.text = parScore.ToString ();
			parTextMesh.Commit ();
		}
		
		// Fill Best Score Label
		int  levelScore = PlayerPrefs.GetInt (Application.loadedLevelName + "Score");
		// Commit makes the tk2d mesh rebuild with the new text, which is why it follows each text
		// change.
		bestTextMesh.text = levelScore.ToString ();
		bestTextMesh.Commit ();
		
	}
	
	public void Update () {
		
		
		
		// Read every frame, so star totals changed elsewhere show up at once.
		int totalStars = PlayerPrefs.GetInt("totalStars");
		
		shotTextMesh.text = game.noOfHits.ToString ();
		shotTextMesh.Commit ();
		
		for(var i = 0; i < starCountText.Length; i++)
		{
			starCountText[i].text = "You have " + totalStars + " stars";
			starCountText[i].Commit ();
		}
		
	}



}
