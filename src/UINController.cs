/*
 * Drives the in-game UI. Start reads unlocked levels, level number and score from PlayerPrefs.
 * Update polls the static GamePlayValues flags for pause, completion and failure, and shows the
 * matching panel once, latched by isMessageShown, with time stopped. On completion it adds a star
 * bonus to the stored score and moves "levelNumber" and "unlockedLevels" forward. Button handlers
 * clear the flags and reload or switch scenes, or swap between button, steering-wheel and
 * accelerometer controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class UINController : MonoBehaviour {

	public GameObject steering;
	public GameObject accelerometer;
	public GameObject buttonLeft;
	public GameObject buttonRight;
	public GameObject star1off;
	public GameObject star2off;
	public GameObject star3off;
	public Sprite[] musicImages;
	public GameObject gamePaused;
	public GameObject levelCompleted;
	public GameObject levelFailed;
	public GameObject gamePlay;
	public Text scoreText;
	public Text pausedScoreText;
	public Text failedScoreText;
	public Text completedScoreText;
	
	private int scoreValue;
	private int unLockedLevels;
	private int levelNo;
	/// <summary>
	/// Latch that stops a panel being rebuilt every frame. Menu, Restart, Resume and Next clear it.
	/// </summary>
	private bool isMessageShown = false;
	
	void Start () {
		unLockedLevels = PlayerPrefs.GetInt("unlockedLevels");
		levelNo = PlayerPrefs.GetInt("levelNumber");
		scoreValue = PlayerPrefs.GetInt("Score");
		scoreText.text = scoreValue.ToString ();

		steering.SetActive (false);
		accelerometer.SetActive (false);
		
		buttonLeft.SetActive (true);
		buttonRight.SetActive (true);


		// Time.timeScale is global and survives scene loads, so a panel that set it to 0 would
		// otherwise leave the new scene frozen.
		Time.timeScale = 1;
	}
	
	void Update () {
		Debug.Log (GamePlayValues.isGamePaused + " === " + isMessageShown);
		// Pause is checked before completion and failure, so it wins when several flags are set at
		// once.
		if(GamePlayValues.isGamePaused && !isMessageShown)
		{
			isMessageShown = true;
			Time.timeScale = 0;
			scoreValue = PlayerPrefs.GetInt("Score");
			pausedScoreText.text = scoreValue.ToString ();
			gamePlay.SetActive (false);
			gamePaused.SetActive(true);

            // Disables the selector button of the active control scheme. GameObject.Find only sees
            // active objects, so these must sit in the pause panel that was just enabled.
            GameObject.Find("Buttons").GetComponent<UnityEngine.UI.Button>().interactable = !GamePlayValues.isButtonsConrtol;
            GameObject.Find("Steering").GetComponent<UnityEngine.UI.Button>().interactable = !GamePlayValues.isSteeringConrtol;
            GameObject.Find("Accelerometer").GetComponent<UnityEngine.UI.Button>().interactable = !GamePlayValues.isAccelerometerConrtol;
		}
		else if(GamePlayValues.islevelCompleted && !isMessageShown)
		{
			AdNetwork.showChartboost();
			// Bonus by stars: 3 adds 600, 2 adds 400 and 1 adds 200. A stored 300 with 2 stars
			// becomes 700. Any other star count adds nothing. The "off" overlays cover the stars
			// that were not earned.
			if(StarsController.starsAwarded == 3)
			{
				scoreValue = PlayerPrefs.GetInt("Score");
				scoreValue += 600;
				PlayerPrefs.SetInt("Score", scoreValue);
				Debug.Log ("3 stars");
			}
			else if(StarsController.starsAwarded == 2)
			{
				star3off.SetActive(true);
				scoreValue = PlayerPrefs.GetInt("Score");
				scoreValue += 400;
				PlayerPrefs.SetInt("Score", scoreValue);
				Debug.Log ("2 stars");
			}
			else if(StarsController.starsAwarded == 1)
			{
				scoreValue = PlayerPrefs.GetInt("Score");
				scoreValue += 200;
				PlayerPrefs.SetInt("Score", scoreValue);
				star2off.SetActive(true);
				star3off.SetActive(true);
				Debug.Log ("1 stars");
			}
			isMessageShown = true;
			scoreValue = PlayerPrefs.GetInt("Score");
			completedScoreText.text = scoreValue.ToString ();
			levelCompleted.SetActive(true);
			// Moves forward for the next level: finishing level 2 stores levelNumber 3 and raises
			// unlockedLevels to 3 if it was lower. Level 5 changes neither.
			if(levelNo != 5)
			{
				PlayerPrefs.SetInt("levelNumber", levelNo + 1);
				if(levelNo + 1 > unLockedLevels)
				{
					PlayerPrefs.SetInt("unlockedLevels", levelNo + 1);	
				}
			}
			// Time stays stopped until a button handler restores it.
			Time.timeScale = 0;
		}
		else if(GamePlayValues.isLevelFailed && !isMessageShown)
		{
			AdNetwork.showChartboost();
			isMessageShown = true;
			Time.timeScale = 0;
			scoreValue = PlayerPrefs.GetInt("Score");
			failedScoreText.text = scoreValue.ToString ();
			levelFailed.SetActive(true);
		}
	}
	
	/// <summary>
	/// The GamePlayValues flags are static and outlive the scene load, so they are cleared before
	/// leaving.
	/// </summary>
	public void OnMenuClick () {
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		isMessageShown = false;
		Time.timeScale = 1;
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		Application.LoadLevel("UIMainMenu");
	}
	
	public void OnRestartClick () {
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		isMessageShown = false;
		Time.timeScale = 1;
		gamePaused.SetActive(false);
		levelFailed.SetActive(false);
		levelCompleted.SetActive(false);
		gamePlay.SetActive(true);
		// Reloads the current scene by its build index.
		Application.LoadLevel (Application.loadedLevel);
	}
	
	/// <summary>
	/// Closes only the pause panel; the game carries on in the same scene.
	/// </summary>
	public void OnResumeClick () {
		isMessageShown = false;
		Time.timeScale = 1;
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		gamePaused.SetActive(false);
		gamePlay.SetActive(true);
	}
	
	/// <summary>
	/// The three control handlers keep exactly one scheme flag true, and disable the button of the
	/// scheme just chosen.
	/// </summary>
	public void OnButtonControlClick () {
		GamePlayValues.isButtonsConrtol = true;
		GamePlayValues.isSteeringConrtol = false;
		GamePlayValues.isAccelerometerConrtol = false;
        GameObject.Find("Buttons").GetComponent<UnityEngine.UI.Button>().interactable = false;
        GameObject.Find("Steering").GetComponent<UnityEngine.UI.Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<UnityEngine.UI.Button>().interactable = true;
		steering.SetActive (false);
		accelerometer.SetActive (false);
		
		buttonLeft.SetActive (true);
		buttonRight.SetActive (true);
	}
	
	public void OnSteeringControlClick () {
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isSteeringConrtol = true;
		GamePlayValues.isAccelerometerConrtol = false;
        GameObject.Find("Buttons").GetComponent<UnityEngine.UI.Button>().interactable = true;
        GameObject.Find("Steering").GetComponent<UnityEngine.UI.Button>().interactable = false;
        GameObject.Find("Accelerometer").GetComponent<UnityEngine.UI.Button>().interactable = true;
		steering.SetActive (true);
		accelerometer.SetActive (false);
		buttonLeft.SetActive (false);
		buttonRight.SetActive (false);
	}
	
	public void OnAccelerometerControlClick () {
		GamePlayValues.isButtonsConrtol = false;
		GamePlayValues.isSteeringConrtol = false;
		GamePlayValues.isAccelerometerConrtol = true;

        GameObject.Find("Buttons").GetComponent<UnityEngine.UI.Button>().interactable = true;
        GameObject.Find("Steering").GetComponent<UnityEngine.UI.Button>().interactable = true;
        GameObject.Find("Accelerometer").GetComponent<UnityEngine.UI.Button>().interactable = false;
		steering.SetActive (false);
		accelerometer.SetActive (true);
		buttonLeft.SetActive (false);
		buttonRight.SetActive (false);
	}
	/// <summary>
	/// Sprite 0 shows music on and sprite 1 shows it off. This needs an active object named "On"
	/// with a Button.
	/// </summary>
	public void OnMusicOnClick () {
		GamePlayValues.isMusicOn = !GamePlayValues.isMusicOn;
        GameObject.Find("On").GetComponent<UnityEngine.UI.Button>().image.overrideSprite = GamePlayValues.isMusicOn ? musicImages[0] : musicImages[1];
	}

	public void OnMoreGamesClick () {
		Application.OpenURL("market://search?q=pub:Sample Publisher");
	}

	public void OnNextClick () {
		GamePlayValues.isGamePaused = false;
		GamePlayValues.isLevelFailed = false;
		GamePlayValues.islevelCompleted = false;
		isMessageShown = false;
		// levelNumber was already moved to the next level on completion, so this loads that level.
		// Level 5 does not move it: Next there loads Level3 and stores 3. A value above 5 loads nothing.
		levelNo = PlayerPrefs.GetInt("levelNumber");
		if(Application.loadedLevelName == "Level5")
		{
			Application.LoadLevel ("Level3");
			PlayerPrefs.SetInt("levelNumber", 3);
		}else if(levelNo <= 5)
		{
			Application.LoadLevel ("Level"+levelNo);
		}
	}

	/// <summary>
	/// Only raises the flag; the next Update shows the pause panel and stops time.
	/// </summary>
	public void OnPauseClick () {
		AdNetwork.showAdMobInterstitial();
		GamePlayValues.isGamePaused = true;
	}

	public void OnCameraClick () {
	}

	public void OnRespawnClick () {
	}

	public void OnBrakeClick () {
	}

	public void OnRaceClick () {
	}

	public void OnReverseClick () {
	}

	public void OnLeftClick () {
	}

	public void OnRightClick () {
	}
}
