/*
 * Runs the HUD for a par-based ball game. Start reads saved settings and counters from
 * PlayerPrefs, finds the ball, camera pivot, touch pad, arrow and sky camera by tag, and hides
 * every overlay. Button handlers then toggle overlays (pause menu, store panels, bird's-eye
 * camera, power meter) and call into ballControl, while gameOver scores the hole against par,
 * awards stars and shows the finish or fail panel. Stars, power-up counts and tournament progress
 * live in PlayerPrefs; totalStars caches the saved total, and the methods that change it write it
 * back. The isSkillz flag switches between normal play and a tournament path that chains levels
 * and reports one final score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Holoville.HOTween;
using UnityEngine;

[Serializable]
public class GUIController : MonoBehaviour
{
	#region Instance variables.
	public GameObject[] guiObjects;
	private GameObject touchPad;
	public GameObject innerPower1;
	public Transform innerPower2;
	public bool birdIsActive;
	public GameObject birdButton;
	public GameObject ballArrow;
	public GameObject cameraSky;
	public bool hitIsActive;
	public GameObject hitButtonObject;
	public GameObject jumpButtonObject;
	public bool jumpIsActive;
	public bool jumpAGo;
	public tk2dSprite jumpButtonSprite;
	public bool soundIsActive;
	public tk2dSprite soundButtonSprite;
	public GameObject buyJump;
	public GameObject buyPass;
	public GameObject buyRetry;
	public GameObject masterStore;
	public GameObject storeGameObject;
	public GUIStoreController stInternalScript;
	public tk2dSprite menuButtonSprite;
	public GameObject menuPause;
	public bool menuIsActive;
	public bool finishIsActive;
	public GameObject finishGO;
	public GameObject failGO;
	public GameObject[] finishStars;
	public tk2dSprite[] finishStarSprites;
	public bool[] stars;
	public AudioClip star1Sound;
	public AudioClip star2Sound;
	public AudioClip star3Sound;
	public AudioClip failSound;
	public tk2dTextMesh earnedText;
	public tk2dTextMesh skillFinishText;
	public GameObject skillzContain;
	public GameObject[] guiSkillzHiddenObjects;
	private int skillzCounter = 0;
	private int skillzTrigger = 0;
	public GameObject SkillzHowTo;

	public object selectedTournament;
	public int levelCount = 0;
	public int currentLevel = 0;
	public int currentScore;
	public int nextLevel = 0;
	public int isSkillz = 0;
	public int isCash = 0;
	public bool FailIsActive = false;
	public ballControl bcInternalScript;
	public GameObject bcObj;
	public camPivot cpInternalScript;
	public GameObject cpObj;
	public int retryInt;
	public int jumpInt;
	public int hallPassInt;
	public int parOfLevel;
	public int starCount;
	public int totalStars;
	public int gcStars;
	public int cbTrigger;
	public int showAds;
	#endregion

	#region Unity lifecycle methods.
	/// <summary>
	/// Must run before any handler, because the tagged objects and both ballControl and camPivot
	/// references are looked up here.
	/// </summary>
	public virtual void Start()
	{
		DialogHandler.ShowDialog("", "");
		DialogHandler.Clear();

		HOTween.Init(true, true, true);
		// Resets the shared hit counter so the one-hit check in LateUpdate counts from this hole.
		game.noOfHits = 0;

		bcObj = GameObject.FindWithTag("ball");
		bcInternalScript = (ballControl) bcObj.GetComponent("ballControl");

		cpObj = GameObject.FindWithTag("camController");
		cpInternalScript = (camPivot) cpObj.GetComponent("camPivot");

		touchPad = GameObject.FindWithTag("tPad");
		ballArrow = GameObject.FindWithTag("gameArrow");
		cameraSky = GameObject.FindWithTag("SkyCam");

		cameraSky.SetActive(false);
		innerPower1.SetActive(false);

		// Par is stored per scene under "<scene name>Par"; a missing key reads as 0.
		parOfLevel = PlayerPrefs.GetInt(Application.loadedLevelName + "Par");
		totalStars = PlayerPrefs.GetInt("totalStars");

		// A saved value of 1 means muted, as the branch at the end of Start shows.
		int soundInt = PlayerPrefs.GetInt("soundToggle");

		for (int x = 0; x < finishStars.Length; x++)
		{
			finishStars[x].SetActive(false);
		}
		buyJump.SetActive(false);
		buyRetry.SetActive(false);
		buyPass.SetActive(false);
		masterStore.SetActive(false);
		
		skillzContain.SetActive(false);

		// cbTrigger counts finished holes between interstitial ads; gameOver advances it and
		// nextLevelButton reads it.
		cbTrigger = PlayerPrefs.GetInt("cbAdTrigger");
		showAds = PlayerPrefs.GetInt("noads");

		isSkillz = PlayerPrefs.GetInt("isSkillz");
		isCash = PlayerPrefs.GetInt("isCash");
		// In tournament mode the menu button becomes an abort button, and with isCash also set the
		// objects in guiSkillzHiddenObjects stay hidden.
		if (isSkillz == 1)
		{
			if (isCash == 1)
			{
				for (int xj = 0; xj < guiSkillzHiddenObjects.Length; xj++)
				{
					guiSkillzHiddenObjects[xj].SetActive(false);
				}
			}
			menuButtonSprite.SetSprite("Abort");
			levelCount = PlayerPrefs.GetInt("LevelCount");
			currentLevel = PlayerPrefs.GetInt("CurrentLevel");
			nextLevel = (currentLevel + 1);
			selectedTournament = PlayerPrefs.GetString("SelectedTournament");
			currentScore = PlayerPrefs.GetInt("skillzScore");
			// Past the last level the finish button reads Submit; for example, levelCount 3 and
			// currentLevel 3 give nextLevel 4, which is greater than 3.
			if (nextLevel > levelCount)
			{
				skillFinishText.text = "Submit";
				skillFinishText.Commit();
			}
		}

		finishGO.SetActive(false);
		failGO.SetActive(false);
		menuPause.SetActive(false);
		if (soundInt == 1)
		{
			soundIsActive = true;
			soundButtonSprite.SetSprite("soundOff");
			AudioListener.volume = 0;
		}
		else
		{
			soundIsActive = false;
			soundButtonSprite.SetSprite("soundOn");
			AudioListener.volume = 1;
		}
	}
	public virtual void LateUpdate()
	{
		// Counters are re-read every frame so values written to PlayerPrefs elsewhere show up here
		// before the buttons test them.
		retryInt = PlayerPrefs.GetInt("shotRetry");
		jumpInt = PlayerPrefs.GetInt("jumpBall");
		hallPassInt = PlayerPrefs.GetInt("hallPass");
		starCount = PlayerPrefs.GetInt("totalStars");

		if (isSkillz != 1)
		{
			// On a par-2 hole, after the first hit, once CheckSpeed returns true the hole fails;
			// FailIsActive keeps this from firing again on later frames.
			if (parOfLevel == 2 && game.noOfHits == 1 && FailIsActive == false && bcInternalScript.CheckSpeed())
			{
				FailIsActive = true;
				Failed();
				audio.PlayOneShot(failSound);
			}
		}
	}
	#endregion

	#region Logical methods.
	/// <summary>
	/// Coroutine: outside tournament mode it scores game.lastScore against the saved par, then
	/// staggers the star sounds with delays.
	/// </summary>
	public virtual IEnumerator gameOver()
	{
		int myScore = 0;
		int myPar = 0;
		string star3Message = "";
		string star2Message = "";
		string star1Message = "";
		int firstGame = 0;

		if (isSkillz == 0)
		{
			myScore = game.lastScore;
			myPar = PlayerPrefs.GetInt(Application.loadedLevelName + "Par");
			star3Message = "You Earned 3 Stars";
			star2Message = "You Earned 2 Stars";
			star1Message = "You Earned 1 Stars";
			gcStars = PlayerPrefs.GetInt("GCStars");
			firstGame = PlayerPrefs.GetInt("OneLevel");

			// The OneLevel flag makes the tracking event fire only once per install.
			if (firstGame != 1)
			{
				EventTracker.trackEvent("level2played");
				PlayerPrefs.SetInt("OneLevel", 1);
				Debug.Log("first game played");
			}

			// The counter goes 0, 1, 2, 3 with no ad; a call that finds it at 3 or more shows the
			// ad and resets it to 0.
			if (showAds != 1)
			{
				if (cbTrigger >= 3)
				{
					ChartboostAndroid.showInterstitial("splash-screen");
					Debug.Log("ad shown");
					cbTrigger = 0;
					PlayerPrefs.SetInt("cbAdTrigger", cbTrigger);
				}
				else 
				{
					cbTrigger = (cbTrigger + 1);
					PlayerPrefs.SetInt("cbAdTrigger", cbTrigger);
					Debug.Log("no ad shown");
				}
			}

			// Example with par 4: a score of 3 gives three stars, 4 gives two, 5 gives one, and 6
			// or more goes to Failed. The first star is always set in this branch.
			if (myScore < (myPar + 2))
			{
				touchPad.SetActive(false);
				birdButton.SetActive(false);

				KillGui();
				stars = new bool[]{true, false, false};
	
				if (myScore == myPar)
				{
					stars[1] = true;
					stars[2] = false;
					totalStars = totalStars + 2;
					gcStars = gcStars + 2;
					earnedText.text = star2Message;
					earnedText.Commit();
				}
				else if (myScore < myPar)
				{
					stars[1] = true;
					stars[2] = true;
					totalStars = totalStars + 3;
					gcStars = gcStars + 3;
					earnedText.text = star3Message;
					earnedText.Commit();
				}
				else if (myScore == (myPar + 1))
				{
					stars[1] = false;
					stars[2] = false;
					totalStars = totalStars + 1;
					gcStars = gcStars + 1;
					earnedText.text = star1Message;
					earnedText.Commit();
				}
				// totalStars is the value read in Start, kept current by Failed and BuyWithStars.
				PlayerPrefs.SetInt("totalStars", totalStars);
				PlayerPrefs.SetInt("GCStars", gcStars);
				// stars has three entries, so finishStarSprites needs at least three sprites in
				// the same order.
				for (int i = 0; i < stars.Length; i++)
				{
					if (stars[i] == true)
					{
						finishStarSprites[i].SetSprite("fullStar");
					}
					else
					{
						finishStarSprites[i].SetSprite("blankStar");
					}
				}
				finishIsActive = true;
				finishGO.SetActive(true);


				for (int z = 0; z < finishStars.Length; z++)
				{
					finishStars[z].SetActive(true);
				}
				// The first star sound always plays; the second and third play only if those stars
				// were earned.
				yield return new WaitForSeconds(0.7f);
				audio.PlayOneShot(star1Sound);
				yield return new WaitForSeconds(0.9f);
				if (stars[1])
			audio.PlayOneShot(star2Sound);
				yield return new WaitForSeconds(0.9f);
				if (stars[2])
			audio.PlayOneShot(star3Sound);
			}
			else
			{
				Failed();
				audio.PlayOneShot(failSound);
			}
		}
		else
		{
			// Tournament play skips stars and ads and only shows the tournament container.
			skillzContain.SetActive(true);
			touchPad.SetActive(false);
			birdButton.SetActive(false);
			KillGui();
		}
	}
	/// <summary>
	/// Failing a hole costs 2 stars when the cached total is at least 2. The deduction is applied
	/// to the stored value and to totalStars, so a later save in this scene keeps it.
	/// </summary>
	public virtual void Failed()
	{
		failGO.SetActive(true);
		touchPad.SetActive(false);
		birdButton.SetActive(false);
		KillGui();

		if (totalStars >= 2)
		{
			int lostStars = PlayerPrefs.GetInt("totalStars");
			lostStars -= 2;
			totalStars = lostStars;
			PlayerPrefs.SetInt("totalStars", lostStars);
		}
	}
	/// <summary>
	/// Outside tournament mode, levels are scenes named "&lt;name1&gt;_&lt;number&gt;". For
	/// example, a saved levelNum of 3 saves 4 and loads "&lt;name1&gt;_4"; reaching 9 returns to
	/// LevelSelect without saving.
	/// </summary>
	public virtual void nextLevelButton()
	{
		if (isSkillz != 1)
		{
			// The ad is cached one hole before gameOver's counter reaches the value that shows it.
			if (showAds != 1 && cbTrigger == 2)
			{
				ChartboostAndroid.cacheInterstitial("splash-screen");
			}
			int lvlNum = (PlayerPrefs.GetInt("levelNum") + 1);
			string theLevel = PlayerPrefs.GetString("name1");
			if (lvlNum != 9)
			{
				PlayerPrefs.SetInt("levelNum", lvlNum);
				callLevel(theLevel + "_" + lvlNum);
			}
			else
			{
				callLevel("LevelSelect");
			}
		}
		else
		{
			StartCoroutine( callSkillzNextLevel() );
		}
	}

	public virtual void mainMenuButton()
	{
		callLevel("LevelSelect");
	}
	public virtual void moreGames()
	{
		ChartboostAndroid.showMoreApps();
	}
	/// <summary>
	/// Waits one frame, then reloads the current scene.
	/// </summary>
	public virtual IEnumerator retryLevelButton()
	{
		yield return null;
		callLevel(Application.loadedLevelName);
	}
	/// <summary>
	/// Takes one star from the saved total when the cached total is positive, then reloads the
	/// scene after a frame.
	/// </summary>
	public virtual IEnumerator retryLevelStars()
	{
		if (totalStars > 0)
		{
			int lostStars = PlayerPrefs.GetInt("totalStars");
			lostStars--;
			PlayerPrefs.SetInt("totalStars", lostStars);
		}
		yield return null;
		callLevel(Application.loadedLevelName);
	}
	/// <summary>
	/// Ignored while the power meter is running. Each press switches between the sky camera and the
	/// normal view, hiding or showing the touch pad, arrow and guiObjects.
	/// </summary>
	public virtual void birdsEyeButton()
	{
		if (hitIsActive == false)
		{
			if (birdIsActive == false)
			{
				cameraSky.SetActive(true);
				birdIsActive = true;
				touchPad.SetActive(false);
				ballArrow.SetActive(false);
			}
			else
			{
				cameraSky.SetActive(false);
				touchPad.SetActive(true);
				ballArrow.SetActive(true);
				birdIsActive = false;
			}
			for (int x = 0; x < guiObjects.Length; x++)
			{
				if (birdIsActive)
				{
					guiObjects[x].SetActive(false);
				}
				else 
				{
					guiObjects[x].SetActive(true);
					// Leaving bird's-eye view re-shows every GUI object, so in tournament play the
					// abort sprite and the hidden cash-tournament objects must be set again.
					if (isSkillz == 1)
						menuButtonSprite.SetSprite("Abort");
					if (isSkillz == 1 && isCash == 1)
					{
						for (int xw = 0; xw < guiSkillzHiddenObjects.Length; xw++)
						{
							guiSkillzHiddenObjects[xw].SetActive(false);
						}
					}
				}
			}
		}

	}
	/// <summary>
	/// soundIsActive true means muted; the saved soundToggle and the sprite follow the same meaning
	/// used in Start.
	/// </summary>
	public virtual void soundButton()
	{
		if (soundIsActive == false)
		{
			soundButtonSprite.SetSprite("soundOff");
			soundIsActive = true;
			PlayerPrefs.SetInt("soundToggle", 1);
			AudioListener.volume = 0;
		}
		else
		{
			soundButtonSprite.SetSprite("soundOn");
			soundIsActive = false;
			PlayerPrefs.SetInt("soundToggle", 0);
			AudioListener.volume = 1;
		}
	}
	/// <summary>
	/// Closes the store panels and brings back the touch pad, bird's-eye button and all guiObjects.
	/// </summary>
	public virtual void KillStore()
	{
		touchPad.SetActive(true);
		buyJump.SetActive(false);
		buyRetry.SetActive(false);
		masterStore.SetActive(false);
		birdButton.SetActive(true);
		for (int x = 0; x < guiObjects.Length; x++)
		{
			guiObjects[x].SetActive(true);
		}
	}
	/// <summary>
	/// Opens the jump store panel and hides play controls, but only while no shot meter is active.
	/// </summary>
	public virtual void BuyJumps()
	{
		if (hitIsActive == false)
		{
			storeGameObject.SetActive(true);
			touchPad.SetActive(false);
			buyJump.SetActive(true);
			birdButton.SetActive(false);
			KillGui();
		}
	}
	public virtual void BuyRetries()
	{
		if (hitIsActive == false)
		{
			storeGameObject.SetActive(true);
			touchPad.SetActive(false);
			buyRetry.SetActive(true);
			birdButton.SetActive(false);
			KillGui();
		}
	}
	/// <summary>
	/// Unlike the other store openers, this one has no hitIsActive check.
	/// </summary>
	public virtual void BuyHolePass()
	{
		storeGameObject.SetActive(true);
		touchPad.SetActive(false);
		buyPass.SetActive(true);
		birdButton.SetActive(false);
		KillGui();
	}
	public virtual void CallShop()
	{
		if (hitIsActive == false)
		{
			storeGameObject.SetActive(true);
			menuPause.SetActive(false);
			failGO.SetActive(false);
			touchPad.SetActive(false);
			masterStore.SetActive(true);
			birdButton.SetActive(false);
			KillGui();
		}
	}
	public virtual void KillGui()
	{
		for (int x = 0; x < guiObjects.Length; x++)
		{
			guiObjects[x].SetActive(false);
		}
	}

	/// <summary>
	/// Prices in stars: 50 buys 5 retries, 5 jumps or 3 hole passes, and 2500 unlocks everything
	/// and sets each counter to 999999. With too few stars nothing happens and the store stays
	/// open. For example, 120 stars buying "Retry" leaves 70 and adds 5 retries.
	/// </summary>
	public virtual void BuyWithStars(string product)
	{
		if (product == "Retry")
		{
			if (totalStars >= 50)
			{
				KillStore();
				retryInt = (retryInt + 5);
				PlayerPrefs.SetInt("shotRetry", retryInt);
				totalStars = (totalStars - 50);
				PlayerPrefs.SetInt("totalStars", totalStars);
			}
		}
		else if (product == "Jump")
		{
			if (totalStars >= 50)
			{
				KillStore();
				jumpInt = (jumpInt + 5);
				PlayerPrefs.SetInt("jumpBall", jumpInt);
				totalStars = (totalStars - 50);
				PlayerPrefs.SetInt("totalStars", totalStars);
			}
		}
		else if (product == "HolePass")
		{
			if (totalStars >= 50)
			{
				KillStore();
				hallPassInt = (hallPassInt + 3);
				PlayerPrefs.SetInt("hallPass", hallPassInt);
				totalStars = (totalStars - 50);
				PlayerPrefs.SetInt("totalStars", totalStars);
				// Uses one of the new passes at once, which advances to the next level.
				HolePass();
			}
		}
		else if (product == "Platinum")
		{
			if (totalStars >= 2500)
			{
				KillStore();
				PlayerPrefs.SetInt("UnlockAll", 1);
				PlayerPrefs.SetInt("hallPass", 999999);
				PlayerPrefs.SetInt("shotRetry", 999999);
				PlayerPrefs.SetInt("jumpBall", 999999);
				totalStars = (totalStars - 2500);
				PlayerPrefs.SetInt("totalStars", totalStars);
			}
		}
	}
	/// <summary>
	/// Closes the store and shows a progress dialog, then maps the product name to a store ID for
	/// stInternalScript; hole-pass products first bring up the fail screen through Failed.
	/// </summary>
	public virtual void BuyProduct(string product)
	{
		KillStore();
		if (product == "holePass3" || product == "InfiniteHolePass")
		{
			buyPass.SetActive(false);
			Failed();
		}
		EtceteraAndroid.showProgressDialog("Please Hold Tight...", "Purchasing Product...");
		if (product == "holePass3")
		{
			stInternalScript.purchaseProduct("com.obvito.holepass3");
		}
		else if (product == "jumpBall20")
		{
			stInternalScript.purchaseProduct("com.obvito.jumpball20");
		}
		else if (product == "retry20")
		{
			stInternalScript.purchaseProduct("com.obvito.retry20");
		}
		else if (product == "InfiniteHolePass")
		{
			stInternalScript.purchaseProduct("com.obvito.infiniteholepass");
		}
		else if (product == "InfiniteJump")
		{
			stInternalScript.purchaseProduct("com.obvito.infinitejump");
		}
		else if (product == "InfiniteRetry")
		{
			stInternalScript.purchaseProduct("com.obvito.infiniteretry");
		}
		else if (product == "InfinitePackage")
		{
			stInternalScript.purchaseProduct("com.obvito.infinitepackage");
		}
	}
	/// <summary>
	/// Outside tournament mode the button toggles the pause menu; in a tournament it aborts the
	/// game and loads MainMenu. The guiObjects loop then hides or shows the HUD to match
	/// menuIsActive.
	/// </summary>
	public virtual void menuButton()
	{
		if (hitIsActive == false)
		{
			if (isSkillz == 0)
			{
				if (menuIsActive == false)
				{
					menuIsActive = true;
					menuPause.SetActive(true);
					birdButton.SetActive(false);
				}
				else 
				{
					menuIsActive = false;
					menuPause.SetActive(false);
					birdButton.SetActive(true);
				}
			}
			else 
			{
				Skillz.AbortGame(true);
				callLevel("MainMenu");
			}
			for (int x = 0; x < guiObjects.Length; x++)
			{
				if (menuIsActive)
				{
					guiObjects[x].SetActive(false);
				}
				else 
				{
					guiObjects[x].SetActive(true);
				}
			}
		}
	}
	/// <summary>
	/// With retries left, control passes to ballControl.fallReached(true); otherwise the retry
	/// store opens.
	/// </summary>
	public virtual void retryButton()
	{
		if (retryInt > 0)
		{
			bcInternalScript.fallReached(true);
		}
		else 
		{
			BuyRetries();
		}
	}
	/// <summary>
	/// Starts the power meter: innerPower2 rotates back and forth by -97 degrees on z over 2
	/// seconds, looping forever. A press while the meter runs, or while CheckSpeed is false,
	/// cancels it instead.
	/// </summary>
	public virtual void hitButton()
	{
		if (hitIsActive == false && bcInternalScript.CheckSpeed())
		{
			bcInternalScript.toggleHit();
			innerPower1.SetActive(true);
			HOTween.To(innerPower2, 2f, new TweenParms().Prop("rotation", new Vector3(0,0,-97), true).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
			bcInternalScript.clicks = 1;
			hitIsActive = true;
		}
		else 
		{
			deActivateHitPowerUps();
		}
	}
	/// <summary>
	/// Same meter as hitButton, but it flags the jump power-up on the ball; it does nothing while
	/// CheckSpeed is false.
	/// </summary>
	public virtual void jumpButton()
	{
		if (bcInternalScript.CheckSpeed())
		{
			if (jumpIsActive == false)
			{
				bcInternalScript.isJumpBallPowerUp = true;
				bcInternalScript.toggleHit();
				innerPower1.SetActive(true);
				HOTween.To(innerPower2, 2f, new TweenParms().Prop("rotation", new Vector3(0,0,-97), true).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
				bcInternalScript.clicks = 1;
				jumpIsActive = true;
				hitIsActive = true;
			}
			else 
			{
				deActivateHitPowerUps();
			}
		}
	}
	/// <summary>
	/// With jumps in stock, each press slides the hit and jump buttons between two layouts, and
	/// jumpAGo records which one is shown; with none, the jump store opens.
	/// </summary>
	public virtual void JumpActive()
	{
		if (jumpInt > 0)
		{
			if (jumpAGo == false)
			{
				LeanTween.moveLocal(hitButtonObject, new Vector3(60, -168, 0), 0.1f);
				LeanTween.moveLocal(jumpButtonObject, new Vector3(60, -20, 0), 0.2f);
				jumpAGo = true;
			}
			else 
			{
				LeanTween.moveLocal(jumpButtonObject, new Vector3(220, -20, 0), 0.1f);
				LeanTween.moveLocal(hitButtonObject, new Vector3(60, -20, 0), 0.2f);
				jumpAGo = false;
			}
		}
		else 
		{
			BuyJumps();
		}
	}
	/// <summary>
	/// HOTween.Rewind rewinds the running tweens, returning the meter to its start. clicks goes
	/// back to 2, every power-up flag is cleared, and the buttons slide back to the default layout.
	/// </summary>
	public virtual void deActivateHitPowerUps()
	{
		HOTween.Rewind();
		bcInternalScript.clicks = 2;
		innerPower1.SetActive(false);
		jumpAGo = false;
		hitIsActive = false;
		jumpIsActive = false;
		LeanTween.moveLocal(jumpButtonObject, new Vector3(220, -20, 0), 0.1f);
		LeanTween.moveLocal(hitButtonObject, new Vector3(60, -20, 0), 0.2f);
	}

	/// <summary>
	/// Records a score of 1 and 3 stars for this scene, then advances. A count of exactly 999999,
	/// as set by the Platinum purchase, is never decremented.
	/// </summary>
	public virtual void HolePass()
	{
		if (hallPassInt > 0)
		{
			print("Hole Pass Used");
			PlayerPrefs.SetInt((Application.loadedLevelName + "Score"), 1);
			PlayerPrefs.SetInt((Application.loadedLevelName + "Star"), 3);
			if (hallPassInt != 999999)
			{
				hallPassInt = (hallPassInt - 1);
				PlayerPrefs.SetInt("hallPass", hallPassInt);
			}
			nextLevelButton();
		}
		else 
		{
			print("Out must buy");
			failGO.SetActive(false);
			BuyHolePass();
		}
	}
	public virtual void GameCenter()
	{
	}

	public virtual void Multiplayer()
	{
		print("SKILLZ BUTTON TAPPED");
		Skillz.StartSkillzActivity();
	}

	/// <summary>
	/// CurrentLevel is saved before the branch, so it is written even after the last level. The
	/// running score adds this hole; for example, 10 plus a lastScore of 4 gives 14.
	/// </summary>
	public virtual IEnumerator callSkillzNextLevel()
	{
		PlayerPrefs.SetInt("CurrentLevel", nextLevel);
		string sNextLevelString = PlayerPrefs.GetString("skillzLevel_" + nextLevel);
		int newScore = (currentScore + game.lastScore);
		// The next scene's name comes from the "skillzLevel_<n>" key.
		if (nextLevel <= levelCount)
		{
			print("Skillz Next Level Called, Stats written.");
			print("Skillz called " + sNextLevelString);
			PlayerPrefs.SetInt("skillzScore", newScore);
			yield return null;
			callLevel(sNextLevelString);
		}
		else 
		{
			// After the last level, this adds one star, reports the total under the key "score",
			// clears the tournament flag and returns to MainMenu.
			totalStars = (totalStars + 1);
			PlayerPrefs.SetInt("totalStars", totalStars);
			Dictionary<string, string> score = new Dictionary<string, string>();
			score["score"] = newScore.ToString();
			Skillz.ReportFinalScore(score);
			PlayerPrefs.SetInt("isSkillz", 0);
			callLevel("MainMenu");
		}
	}

	/// <summary>
	/// Every scene change in this class goes through here.
	/// </summary>
	public virtual void callLevel(string LevelName)
	{
		Application.LoadLevel(LevelName);
	}
	#endregion
}
