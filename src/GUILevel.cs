/*
 * Builds the hole-select screen for one course series. Start reads which series was picked from
 * PlayerPrefs, shows its title, then runs ProcessStars and ProcessHint. ProcessStars reads each of
 * the eight holes' saved score and par, sets three star sprites per hole, and locks the next
 * hole's button when a hole is unplayed or too far over par. ProcessHint rotates through six hint
 * strings, one per visit, using a counter kept in PlayerPrefs. NavigateButton saves the chosen
 * hole and loads its scene, so it relies on levelName and levelSeries being set in Start;
 * PlaySelect and Multiplayer leave the screen.
 */
using UnityEngine;

public class GUILevel : MonoBehaviour 
{
	/// <summary>
	/// Raw series id read from the PlayerPrefs key "SelectSender", such as "Desert2"; Start splits
	/// it into levelName and levelSeries.
	/// </summary>
	private string SelectSender;
	/// <summary>
	/// levelName followed by levelSeries is the prefix of every saved key and scene name built
	/// here, so "River" and 3 give "River3".
	/// </summary>
	private string levelName;
	private int levelSeries;
	private string seriesTitleString;
	public tk2dTextMesh seriesTitleMesh;
	
	public tk2dTextMesh hintText;
	private string hint;
	private int hintNum;
	
	/// <summary>
	/// stars is indexed by hole and needs 24, three per hole. levels, locks and textLevel hold the
	/// button, lock and label of holes 2 to 8: entry n-1 opens once hole n is passed, so hole 1 is
	/// always open.
	/// </summary>
	public tk2dButton[] levels;
	public tk2dSprite[] stars;
	public GameObject[] locks;
	public tk2dTextMesh[] textLevel;
	
	private int score1;
	private int score2;
	private int score3;
	private int score4;
	private int score5;
	private int score6;
	private int score7;
	private int score8;

	private int levMin1;
	private int levMin2;
	private int levMin3;
	private int levMin4;
	private int levMin5;
	private int levMin6;
	private int levMin7;
	private int levMin8;
	
	void Start()
	{		
		DialogHandler.Clear();
		// Order matters: levelName and levelSeries must be set before ProcessStars runs, because
		// it builds its PlayerPrefs keys from them.
		SelectSender = PlayerPrefs.GetString("SelectSender");
		
		// Only the twelve values Beach, Desert or River with 1 to 4 are recognised. Any other
		// value leaves levelName null and levelSeries 0, so the title reads " 0" and every key
		// below starts with "0_".
		if(SelectSender == "Beach1"){levelName = "Beach"; levelSeries = 1;}
		else if(SelectSender == "Beach2"){levelName = "Beach"; levelSeries = 2;}
		else if(SelectSender == "Beach3"){levelName = "Beach"; levelSeries = 3;}
		else if(SelectSender == "Beach4"){levelName = "Beach"; levelSeries = 4;}
		
		else if(SelectSender == "Desert1"){levelName = "Desert"; levelSeries = 1;}
		else if(SelectSender == "Desert2"){levelName = "Desert"; levelSeries = 2;}
		else if(SelectSender == "Desert3"){levelName = "Desert"; levelSeries = 3;}
		else if(SelectSender == "Desert4"){levelName = "Desert"; levelSeries = 4;}
		
		else if(SelectSender == "River1"){levelName = "River"; levelSeries = 1;}
		else if(SelectSender == "River2"){levelName = "River"; levelSeries = 2;}
		else if(SelectSender == "River3"){levelName = "River"; levelSeries = 3;}
		else if(SelectSender == "River4"){levelName = "River"; levelSeries = 4;}
		
		seriesTitleString = levelName + " " + levelSeries;
		
		seriesTitleMesh.text = seriesTitleString;
		// Commit applies the changed text to the tk2d mesh, so setting text alone is not enough.
		seriesTitleMesh.Commit();
		
		ProcessStars();
		ProcessHint();
	}
	
	/// <summary>
	/// Reads two ints per hole: the score under "&lt;name&gt;&lt;series&gt;_&lt;n&gt;Score" and the
	/// par under "&lt;name&gt;&lt;series&gt;_&lt;n&gt;Par". For Beach1 hole 4 the keys are
	/// "Beach1_4Score" and "Beach1_4Par". PlayerPrefs.GetInt returns 0 for a missing key, which is
	/// why a score of 0 is treated as unplayed.
	/// </summary>
	public void ProcessStars()
	{
		int score1 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 1 + "Score");
		int score2 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 2 + "Score");
		int score3 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 3 + "Score");
		int score4 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 4 + "Score");
		int score5 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 5 + "Score");
		int score6 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 6 + "Score");
		int score7 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 7 + "Score");
		int score8 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 8 + "Score");
		
		int levMin1 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 1 + "Par");
		int levMin2 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 2 + "Par");
		int levMin3 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 3 + "Par");
		int levMin4 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 4 + "Par");
		int levMin5 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 5 + "Par");
		int levMin6 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 6 + "Par");
		int levMin7 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 7 + "Par");
		int levMin8 = PlayerPrefs.GetInt(levelName + levelSeries + "_" + 8 + "Par");
		
		// These names are looked up in each star sprite's tk2d collection, so they must match
		// sprite names there.
		string starNC = "starNotCompleted";
		string starC = "starCompleted";
		
		// Hole n uses stars[3(n-1)] to stars[3(n-1)+2], so hole 3 uses stars 6, 7 and 8. With par
		// 3, a score of 2 gives three stars, 3 gives two, 4 gives one, and 5 or more keeps the
		// next hole locked as if unplayed.
		if(score1 == 0)
		{
			// Dims the next hole's number to alpha 0.2 and turns off its button component so that
			// hole can't be started.
			textLevel[0].color = new Color(255f,255f,255f,0.2f);
			// Nothing in this method sets enabled back to true or hides a lock. A passed hole
			// therefore shows whatever button and lock state it already has in the scene.
			levels[0].enabled = false;
			locks[0].SetActive(true);
			stars[0].SetSprite(starNC);
			stars[1].SetSprite(starNC);
			stars[2].SetSprite(starNC);
		}
		
		else if (score1 < levMin1)
		{
			// If a par was never saved it reads 0, so no positive score is below it. With par 0, a
			// score of 1 equals par + 1 and gets one star, and a score of 2 or more locks the next
			// hole.
			stars[0].SetSprite(starC);
			stars[1].SetSprite(starC);
			stars[2].SetSprite(starC);
		}
		
		else if (score1 == levMin1)
		{
			stars[0].SetSprite(starC);
			stars[1].SetSprite(starC);
			stars[2].SetSprite(starNC);
		}
			
		else if (score1 == (levMin1 + 1))
		{
			stars[0].SetSprite(starC);
			stars[1].SetSprite(starNC);
			stars[2].SetSprite(starNC);
		}
		
		else if (score1 + 1 > levMin1)
		{
			// This branch is reached only when the score is at least par + 2, because every
			// smaller positive score was caught above, so its condition is always true here. A
			// hole scored that high counts as not passed.
			textLevel[0].color = new Color(255f,255f,255f,0.2f);
			levels[0].enabled = false;
			locks[0].SetActive(true);
			stars[0].SetSprite(starNC);
			stars[1].SetSprite(starNC);
			stars[2].SetSprite(starNC);
		}
			
		//Iteration 2
		if(score2 == 0)
		{
			// Same ladder as hole 1, using stars 3 to 5 and the label, button and lock at index 1,
			// which belong to hole 3.
			textLevel[1].color = new Color(255f,255f,255f,0.2f);
			levels[1].enabled = false;
			locks[1].SetActive(true);
			stars[3].SetSprite(starNC);
			stars[4].SetSprite(starNC);
			stars[5].SetSprite(starNC);
		}
		
		else if (score2 < levMin2)
		{
			stars[3].SetSprite(starC);
			stars[4].SetSprite(starC);
			stars[5].SetSprite(starC);			
		}
		
		else if (score2 == levMin2)
		{
			stars[3].SetSprite(starC);
			stars[4].SetSprite(starC);
			stars[5].SetSprite(starNC);
		}
		
		else if (score2 == (levMin2 + 1))
		{
			stars[3].SetSprite(starC);
			stars[4].SetSprite(starNC);
			stars[5].SetSprite(starNC);
		}
		
		else if (score2 +1 > levMin2)
		{
			textLevel[1].color = new Color(255f,255f,255f,0.2f);
			levels[1].enabled = false;
			locks[1].SetActive(true);
			stars[3].SetSprite(starNC);
			stars[4].SetSprite(starNC);
			stars[5].SetSprite(starNC);
		}
		
		//Iteration 3
		if(score3 == 0)
		{
			// For hole 3, index 2 of textLevel, levels and locks is the control for hole 4.
			textLevel[2].color = new Color(255f,255f,255f,0.2f);
			levels[2].enabled = false;
			locks[2].SetActive(true);
			stars[6].SetSprite(starNC);
			stars[7].SetSprite(starNC);
			stars[8].SetSprite(starNC);
		}
		
		else if (score3 < levMin3)
		{
			stars[6].SetSprite(starC);
			stars[7].SetSprite(starC);
			stars[8].SetSprite(starC);			
		}
		
		else if (score3 == levMin3)
		{
			stars[6].SetSprite(starC);
			stars[7].SetSprite(starC);
			stars[8].SetSprite(starNC);
		}
		
		else if (score3 == (levMin3 + 1))
		{
			stars[6].SetSprite(starC);
			stars[7].SetSprite(starNC);
			stars[8].SetSprite(starNC);
		}
		
		else if (score3 +1 > levMin3)
		{
			textLevel[2].color = new Color(255f,255f,255f,0.2f);
			levels[2].enabled = false;
			locks[2].SetActive(true);
			stars[6].SetSprite(starNC);
			stars[7].SetSprite(starNC);
			stars[8].SetSprite(starNC);
		}
		
		//Iteration 4
		if(score4 == 0)
		{
			// Each block must keep its star indexes, 3(n-1) to 3(n-1)+2, in step with its lock
			// index n-1; a mismatched index would change the display of a different hole.
			textLevel[3].color = new Color(255f,255f,255f,0.2f);
			levels[3].enabled = false;
			locks[3].SetActive(true);
			stars[9].SetSprite(starNC);
			stars[10].SetSprite(starNC);
			stars[11].SetSprite(starNC);
		}
		
		else if (score4 < levMin4)
		{
			stars[9].SetSprite(starC);
			stars[10].SetSprite(starC);
			stars[11].SetSprite(starC);			
		}
		
		else if (score4 == levMin4)
		{
			stars[9].SetSprite(starC);
			stars[10].SetSprite(starC);
			stars[11].SetSprite(starNC);
		}
		
		else if (score4 == (levMin4 + 1))
		{
			stars[9].SetSprite(starC);
			stars[10].SetSprite(starNC);
			stars[11].SetSprite(starNC);
		}
		
		else if (score4 +1 > levMin4)
		{
			textLevel[3].color = new Color(255f,255f,255f,0.2f);
			levels[3].enabled = false;
			locks[3].SetActive(true);
			stars[9].SetSprite(starNC);
			stars[10].SetSprite(starNC);
			stars[11].SetSprite(starNC);
		}		

		//Iteration 5
		if(score5 == 0)
		{
			// Hole 5 follows the same ladder; scoring par + 2 or worse here locks hole 6.
			textLevel[4].color = new Color(255f,255f,255f,0.2f);
			levels[4].enabled = false;
			locks[4].SetActive(true);
			stars[12].SetSprite(starNC);
			stars[13].SetSprite(starNC);
			stars[14].SetSprite(starNC);
		}
		
		else if (score5 < levMin5)
		{
			stars[12].SetSprite(starC);
			stars[13].SetSprite(starC);
			stars[14].SetSprite(starC);			
		}
		
		else if (score5 == levMin5)
		{
			stars[12].SetSprite(starC);
			stars[13].SetSprite(starC);
			stars[14].SetSprite(starNC);
		}
		
		else if (score5 == (levMin5 + 1))
		{
			stars[12].SetSprite(starC);
			stars[13].SetSprite(starNC);
			stars[14].SetSprite(starNC);
		}
		
		else if (score5 + 1 > levMin5)
		{
			textLevel[4].color = new Color(255f,255f,255f,0.2f);
			levels[4].enabled = false;
			locks[4].SetActive(true);
			stars[12].SetSprite(starNC);
			stars[13].SetSprite(starNC);
			stars[14].SetSprite(starNC);
		}	
		
		//Iteration 6
		if(score6 == 0)
		{
			textLevel[5].color = new Color(255f,255f,255f,0.2f);
			levels[5].enabled = false;
			locks[5].SetActive(true);
			stars[15].SetSprite(starNC);
			stars[16].SetSprite(starNC);
			stars[17].SetSprite(starNC);
		}
		
		else if (score6 < levMin6)
		{
			stars[15].SetSprite(starC);
			stars[16].SetSprite(starC);
			stars[17].SetSprite(starC);			
		}
		
		else if (score6 == levMin6)
		{
			stars[15].SetSprite(starC);
			stars[16].SetSprite(starC);
			stars[17].SetSprite(starNC);
		}
		
		else if (score6 == (levMin6 + 1))
		{
			stars[15].SetSprite(starC);
			stars[16].SetSprite(starNC);
			stars[17].SetSprite(starNC);
		}
		
		else if (score6 + 1 > levMin6)
		{
			textLevel[5].color = new Color(255f,255f,255f,0.2f);
			levels[5].enabled = false;
			locks[5].SetActive(true);
			stars[15].SetSprite(starNC);
			stars[16].SetSprite(starNC);
			stars[17].SetSprite(starNC);
		}		
		
		//Iteration 7
		if(score7 == 0)
		{
			// Hole 7's result gates hole 8 through index 6, the last entry that levels, locks and
			// textLevel need.
			textLevel[6].color = new Color(255f,255f,255f,0.2f);
			levels[6].enabled = false;
			locks[6].SetActive(true);
			stars[18].SetSprite(starNC);
			stars[19].SetSprite(starNC);
			stars[20].SetSprite(starNC);
		}
		
		else if (score7 < levMin7)
		{
			stars[18].SetSprite(starC);
			stars[19].SetSprite(starC);
			stars[20].SetSprite(starC);			
		}
		
		else if (score7 == levMin7)
		{
			stars[18].SetSprite(starC);
			stars[19].SetSprite(starC);
			stars[20].SetSprite(starNC);
		}
		
		else if (score7 == (levMin7 + 1))
		{
			stars[18].SetSprite(starC);
			stars[19].SetSprite(starNC);
			stars[20].SetSprite(starNC);
		}
		
		else if (score7 + 1 > levMin7)
		{
			textLevel[6].color = new Color(255f,255f,255f,0.2f);
			levels[6].enabled = false;
			locks[6].SetActive(true);
			stars[18].SetSprite(starNC);
			stars[19].SetSprite(starNC);
			stars[20].SetSprite(starNC);
		}		
		
		// Hole 8 is the last, so its score only sets its stars: there is no next hole to lock.
		if(score8 == 0)
		{
			stars[21].SetSprite(starNC);
			stars[22].SetSprite(starNC);
			stars[23].SetSprite(starNC);
		}
		
		else if (score8 < levMin8)
		{
			stars[21].SetSprite(starC);
			stars[22].SetSprite(starC);
			stars[23].SetSprite(starC);			
		}
		
		else if (score8 == levMin8)
		{
			stars[21].SetSprite(starC);
			stars[22].SetSprite(starC);
			stars[23].SetSprite(starNC);
		}
		
		else if (score8 == (levMin8 + 1))
		{
			stars[21].SetSprite(starC);
			stars[22].SetSprite(starNC);
			stars[23].SetSprite(starNC);
		}
		
		else if (score8 + 1 > levMin8)
		{
			// Two or more over par shows no stars on the last hole, the same as an unplayed one.
			stars[21].SetSprite(starNC);
			stars[22].SetSprite(starNC);
			stars[23].SetSprite(starNC);		}		
	}
	
	/// <summary>
	/// Shows one hint per visit. The saved counter picks the hint, then it is stored plus one, so a
	/// stored 5 shows the last hint and saves 6. The next visit wraps that 6 back to 0.
	/// </summary>
	public void ProcessHint()
	{
		hintNum = PlayerPrefs.GetInt("HintNumber");
		
		if(hintNum >=6){hintNum = 0;}
		if(hintNum == 0){hint = "Each Multiplayer Match Earns players 1 star";}
		else if(hintNum == 1){hint = "Buy Any Level Unlock or Power Ups and get rid of Ads";}
		else if(hintNum == 2){hint = "Use A Hole Pass to Automatically 3 star the hole!";}
		else if(hintNum == 3){hint = "Battle Heads Up in Multiplayer mode for Z-Points Now!";}
		else if(hintNum == 4){hint = "Check Out Other Game from Brightfield Studios in the App Store Now!";}
		else if(hintNum == 5){hint = "Hole in One Holes Must be completed in just one shot!";}
		
		hintText.text = "Hint: " + hint.ToString();
		hintText.Commit();
		
		hintNum = hintNum + 1;
		PlayerPrefs.SetInt("HintNumber",hintNum);
	}
	
	public void PlaySelect()
	{
		// Loads the "PlaySelect" scene directly, writing nothing to PlayerPrefs first.
		Application.LoadLevel("PlaySelect");
	}
	
	public void Multiplayer()
	{
		// Logs the tap, then calls Skillz.StartSkillzActivity; unlike NavigateButton, it writes no
		// PlayerPrefs first.
		print("SKILLZ BUTTON TAPPED");
		Skillz.StartSkillzActivity();
	}
	
	/// <summary>
	/// level is the hole number as text, "1" to "8". It is saved as the int levelNum and also used
	/// as-is in the scene name, so for series River2 and level "5" the scene loaded is "River2_5"
	/// and name1 becomes "River2". Any other string leaves levelNum at its previous value but still
	/// tries to load a scene with that suffix.
	/// </summary>
	public void NavigateButton(string level)
	{
		if(level == "1"){PlayerPrefs.SetInt("levelNum",1);}
		if(level == "2"){PlayerPrefs.SetInt("levelNum",2);}
		if(level == "3"){PlayerPrefs.SetInt("levelNum",3);}
		if(level == "4"){PlayerPrefs.SetInt("levelNum",4);}
		if(level == "5"){PlayerPrefs.SetInt("levelNum",5);}
		if(level == "6"){PlayerPrefs.SetInt("levelNum",6);}
		if(level == "7"){PlayerPrefs.SetInt("levelNum",7);}
		if(level == "8"){PlayerPrefs.SetInt("levelNum",8);}
		
		DialogHandler.ShowDialog("Loading",string.Empty);
		// All PlayerPrefs writes come before LoadLevel, so the hole's scene can read levelNum,
		// isSkillz and name1. On this path isSkillz is cleared to 0.
		PlayerPrefs.SetInt("isSkillz",0);
		PlayerPrefs.SetString("name1",levelName + levelSeries);
		
		Application.LoadLevel(levelName + levelSeries+ "_" + level);
	}
}
