/*
 * Runs one gameplay level's state: a countdown whose length is set by the saved level, fail,
 * complete and pause screens, scene changes, audio toggles and a rotating set of ad images. Awake
 * sets the time limit and clears the win flag, then Start applies the saved sound setting and
 * shows the selected jet. Each frame, Update refreshes the pause-screen stats, counts the timer
 * down, fails the level once time runs out, and calls func_AdChange. Progress, coins, score and
 * level live in PlayerPrefs, and the screens and buttons hand control back by setting
 * Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameStates : MonoBehaviour 
{

	public GameObject[] Player;

	public GameObject[] AdsPause;
	public GameObject[] AdsComplete;
	public GameObject[] AdsFail;
	public GameObject[] AdsSetting;

	public GameObject panel_Gameplay;
	public GameObject panel_LevelFail;
	public GameObject panel_LevelComplete;
	public GameObject panel_Pause;
	public GameObject panel_Settings;
	public GameObject panel_Loading;

	public Button SoundOn;
	public Button SoundOff;
	public Button MusicOn;
	public Button MusicOff;

	public Text timer;
	public Text CompleteTime;
	public Text PauseTime;
	public Text FailLevel;
	public Text FailCoins;
	public Text CompleteCoins;
	public Text PauseScore;
	public Text CompleteScore;
	public Text PauseLevel;
	public Text InstructionText;

	public AudioSource buttonSound;

	int respawnCount;
	private int levelCount = 1;
	/// <summary>
	/// Seconds left to finish the level; stays at its default of zero for any saved level outside 1
	/// to 9.
	/// </summary>
	float timeLeft;
	/// <summary>
	/// Grows by scaled frame time, so it stops while Time.timeScale is 0 and shows only unpaused
	/// play time.
	/// </summary>
	float TimePassed;
	/// <summary>
	/// Countdown for the ad rotation; 31 gives about 11 seconds to the first image set before the
	/// 20-second boundary.
	/// </summary>
	private float AdTimer = 31f;
	/// <summary>
	/// Holds the listener volume from the last pause so that resume can restore it.
	/// </summary>
	float volumeBeforePause = 1;
	void Start () 
	{
		if (MyGameManager.instance.sound == 0) 
		{
			AudioListener.volume = 0.0f;
		}

		if (MyGameManager.instance.sound == 1) 
		{
			AudioListener.volume = 1.0f;
		}
		panel_Loading.SetActive (false);
		// JetSelected is 1-based: a value of 1 turns on Player[0].
		Player [MyGameManager.instance.JetSelected - 1].SetActive (true);
	}
	void Awake ()
	{
		// Levels 1 to 5 get 420 seconds and levels 6 to 9 get 600.
		if (PlayerPrefs.GetInt ("level") == 1 || PlayerPrefs.GetInt ("level") == 2 || PlayerPrefs.GetInt ("level") == 3 || PlayerPrefs.GetInt ("level") == 4 || PlayerPrefs.GetInt ("level") == 5) {
			timeLeft = 420;
		}
		if (PlayerPrefs.GetInt ("level") == 6 || PlayerPrefs.GetInt ("level") == 7 || PlayerPrefs.GetInt ("level") == 8 || PlayerPrefs.GetInt ("level") == 9) {
			timeLeft = 600;
		}
		MyGameManager.instance.Win = 0;
	}
	void Update () {

		TimePassed += Time.deltaTime;
		PauseTime.text = Mathf.RoundToInt (TimePassed).ToString();
		PauseLevel.text = PlayerPrefs.GetInt ("level").ToString ();
		PauseScore.text = PlayerPrefs.GetInt ("Score").ToString();

		//level timer
		timer.text = "" + Mathf.RoundToInt (timeLeft) ;
		if (timeLeft > 0 || Time.timeScale == 1) 
		{
			timeLeft -= Time.deltaTime;
			UpdateLevelTimer (timeLeft);
		}
		// Func_LevelFail is called once, in the first frame in which timeLeft is at or below zero.
		if (timeLeft <= 0 && !panel_LevelFail.activeSelf)
		{
			Func_LevelFail ();
		}
		func_AdChange ();
	}

	/// <summary>
	/// Splits seconds into minutes and seconds. For 119.7 seconds, minutes is floor(1.995) = 1 and
	/// seconds rounds 59.7 to 60, which rolls over so the text reads 2:00 instead of 1:60.
	/// </summary>
	public void UpdateLevelTimer(float totalSeconds)
	{
		int minutes  = Mathf.FloorToInt(totalSeconds/60f);
		int seconds =  Mathf.RoundToInt(totalSeconds%60f);


		if (seconds == 60)
		{
			seconds = 0;
			minutes++;
		}
		// Tests the field, not the argument, so a finished countdown keeps the plain number set in
		// Update.
		if (timeLeft > 0) 
		{
			timer.text = minutes.ToString ("0") + ":" + seconds.ToString ("00");
		}

	}

	// Level Fail 
	public void Func_LevelFail()
	{
		FailCoins.text = PlayerPrefs.GetInt ("Coins").ToString();
		FailLevel.text = PlayerPrefs.GetInt ("level").ToString();

		AudioListener.volume = 0.0f;
		panel_LevelFail.SetActive (true);
		// Setting timeScale to 0 freezes deltaTime-driven counters, including the timer and the ad
		// rotation.
		Time.timeScale = 0.0f;
		AdsManager.Instance.ShowInterstitial();

	}

	//Level Complete 
	public void Func_LevelComplete()
	{
		Time.timeScale = 0.0f;
		InstructionText.GetComponent<Text>().enabled = true;
		InstructionText.text = "Good Work Captan!";
		panel_LevelComplete.SetActive (true);
		AudioListener.volume = 0.0f;

		// Each call adds 250 coins before the new total is shown.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 250);
		CompleteCoins.text = PlayerPrefs.GetInt ("Coins").ToString();
		CompleteScore.text = PlayerPrefs.GetInt ("Score").ToString();
		CompleteTime.text = Mathf.RoundToInt (TimePassed).ToString();

		// Unlocks only when the level just beaten is the next one after the highest passed, up to
		// level 9. With LevelPassed at 3, finishing level 4 sets it to 4, while replaying level 2
		// leaves it at 3.
		if((PlayerPrefs.GetInt("level") == PlayerPrefs.GetInt ("LevelPassed")+1) && (PlayerPrefs.GetInt ("level") <= 9))
		{
			PlayerPrefs.SetInt ("LevelPassed", PlayerPrefs.GetInt ("LevelPassed") + levelCount);
			Debug.Log (PlayerPrefs.GetInt ("LevelPassed"));
		}
		AdsManager.Instance.ShowUnityAdd();
	}
	/// <summary>
	/// Index 1 to 3 each opens a different store page in the browser; any other index does nothing.
	/// </summary>
	public void Func_GameAd(int index)
	{
		if (index == 1) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valvadex.crime.city.police.car.driving.carchase");
		}

		if (index == 2) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valvadex.snow.bike.racing.games");
		}
		if (index == 3) 
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valvadex.shooting.street.hourse.archer.run");
		}
	}

	//Pause Game
	public void Func_Pause_Game()
	{
		buttonSound.Play ();
		panel_Pause.SetActive (true);
		// Saves the current volume before muting, so that Func_Resume_Game restores the earlier
		// level rather than full volume.
		volumeBeforePause = AudioListener.volume;
		AudioListener.volume = 0.0f;
		Time.timeScale = 0.0f;
		AdsManager.Instance.ShowUnityAdd();
	}

	public void Func_Resume_Game()
	{
		buttonSound.Play ();
		panel_Pause.SetActive (false);
		// Resume restores the volume from before the pause, so music switched off stays off.
		AudioListener.volume = volumeBeforePause;
		Time.timeScale = 1.0f;
	}

	public void Func_MainMenu()
	{
		buttonSound.Play ();
		// Time.timeScale is global and survives scene loads, so it is reset to 1 before leaving a
		// paused or ended level.
		Time.timeScale = 1.0f;
		panel_Loading.SetActive (true);
		SceneManager.LoadScene ("MainMenu");
		AdsManager.Instance.ShowInterstitial();
	}

	public void Func_Next()
	{
		buttonSound.Play ();
		Time.timeScale = 1.0f;
		panel_Loading.SetActive (true);
		// Moves the saved level on by one and copies it into the manager before GamePlay reloads;
		// Awake then reads the new value to set the time limit.
		PlayerPrefs.SetInt ("level",PlayerPrefs.GetInt ("level")+1);
		MyGameManager.instance.level_Selected = PlayerPrefs.GetInt ("level");
		SceneManager.LoadScene("GamePlay");
		AdsManager.Instance.ShowInterstitial();
	}

	public void Func_Restart()
	{
		buttonSound.Play ();
		Time.timeScale = 1.0f;
		panel_Loading.SetActive (true);
		SceneManager.LoadScene ("GamePlay");
		AdsManager.Instance.ShowInterstitial();
	}

	public void btn_Settings()
	{
		buttonSound.Play ();
		// Freezes play while the settings panel is open; Apply sets it back to 1 without touching
		// volume.
		Time.timeScale = 0.0f;
		panel_Settings.SetActive (true);
	}
	public void btn_Settings_Apply()
	{
		buttonSound.Play ();
		Time.timeScale = 1.0f;
		panel_Settings.SetActive (false);
	}

	/// <summary>
	/// Restores full volume, re-enables the On buttons and hides the Off buttons.
	/// </summary>
	public void btn_Settings_Reset()
	{
		buttonSound.Play ();
		AudioListener.volume = 1;
		buttonSound.volume = 1;
		MusicOn.GetComponent<Image>().enabled = true;
		MusicOn.GetComponent<Button>().interactable = true;
		SoundOn.GetComponent<Image>().enabled = true;
		SoundOn.GetComponent<Button>().interactable = true;
		MusicOff.GetComponent<Image>().enabled = false;
		MusicOff.GetComponent<Button>().interactable = false;
		SoundOff.GetComponent<Image>().enabled = false;
		SoundOff.GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// Index 1 mutes all audio through the listener and swaps the button to its Off state, and
	/// index 2 undoes this; other values only log.
	/// </summary>
	public void Func_Music(int index)
	{
		if (index == 1) 
		{
			MusicOn.GetComponent<Image> ().enabled = false;
			MusicOn.GetComponent<Button>().interactable = false;
			MusicOff.GetComponent<Image>().enabled = true;
			MusicOff.GetComponent<Button>().interactable = true;
			AudioListener.volume = 0;
			buttonSound.Play ();
		}
		if (index == 2) 
		{
			MusicOn.GetComponent<Image> ().enabled = true;
			MusicOn.GetComponent<Button>().interactable = true;
			MusicOff.GetComponent<Image>().enabled = false;
			MusicOff.GetComponent<Button>().interactable = false;
			AudioListener.volume = 1;
			buttonSound.Play ();
		}
		Debug.Log (index);
	}
	/// <summary>
	/// Changes only the button click source, not the listener. When muting, the click is played
	/// after its volume is set to 0, so it is silent.
	/// </summary>
	public void Func_Sound(int index)
	{
		if (index == 1) {
			SoundOn.GetComponent<Image>().enabled = false;
			SoundOn.GetComponent<Button>().interactable = false;
			SoundOff.GetComponent<Image>().enabled = true;
			SoundOff.GetComponent<Button>().interactable = true;
			buttonSound.volume = 0;
			buttonSound.Play ();
		}
		if (index == 2) 
		{
			SoundOn.GetComponent<Image> ().enabled = true;
			SoundOn.GetComponent<Button>().interactable = true;
			SoundOff.GetComponent<Image>().enabled = false;
			SoundOff.GetComponent<Button>().interactable = false;
			buttonSound.volume = 1;
			buttonSound.Play ();
		}
		Debug.Log (index);
	}

	/// <summary>
	/// Each ad array needs at least six entries. Two slots per array show at a time: 0 and 3 while
	/// the timer is 20 or more, 1 and 4 from 10 up to 20, and 2 and 5 from 0 up to 10. For example,
	/// after 11.5 seconds the timer reads 19.5, so the second set shows.
	/// </summary>
	private void func_AdChange()
	{
		AdTimer -= Time.deltaTime;
		//setting 1 app ads
		if (AdTimer >= 20)
		{
			AdsPause [0].SetActive (true);
			AdsPause [3].SetActive (true);
			AdsFail [0].SetActive (true);
			AdsFail [3].SetActive (true);
			AdsComplete [0].SetActive (true);
			AdsComplete [3].SetActive (true);
			AdsSetting [0].SetActive (true);
			AdsSetting [3].SetActive (true);

			AdsPause [1].SetActive (false);
			AdsPause [4].SetActive (false);
			AdsFail [1].SetActive (false);
			AdsFail [4].SetActive (false);
			AdsComplete [1].SetActive (false);
			AdsComplete [4].SetActive (false);
			AdsSetting [1].SetActive (false);
			AdsSetting [4].SetActive (false);

			AdsPause [2].SetActive (false);
			AdsPause [5].SetActive (false);
			AdsFail [2].SetActive (false);
			AdsFail [5].SetActive (false);
			AdsComplete [2].SetActive (false);
			AdsComplete [5].SetActive (false);
			AdsSetting [2].SetActive (false);
			AdsSetting [5].SetActive (false);
		}

		//setting 2 app ads
		if (AdTimer >= 10 && AdTimer < 20)
		{
			AdsPause [0].SetActive (false);
			AdsPause [3].SetActive (false);
			AdsFail [0].SetActive (false);
			AdsFail [3].SetActive (false);
			AdsComplete [0].SetActive (false);
			AdsComplete [3].SetActive (false);
			AdsSetting [0].SetActive (false);
			AdsSetting [3].SetActive (false);

			AdsPause [1].SetActive (true);
			AdsPause [4].SetActive (true);
			AdsFail [1].SetActive (true);
			AdsFail [4].SetActive (true);
			AdsComplete [1].SetActive (true);
			AdsComplete [4].SetActive (true);
			AdsSetting [1].SetActive (true);
			AdsSetting [4].SetActive (true);

			AdsPause [2].SetActive (false);
			AdsPause [5].SetActive (false);
			AdsFail [2].SetActive (false);
			AdsFail [5].SetActive (false);
			AdsComplete [2].SetActive (false);
			AdsComplete [5].SetActive (false);
			AdsSetting [2].SetActive (false);
			AdsSetting [5].SetActive (false);
		}

		//setting 3 app ads
		if (AdTimer >= 0 && AdTimer < 10)
		{
			AdsPause [0].SetActive (false);
			AdsPause [3].SetActive (false);
			AdsFail [0].SetActive (false);
			AdsFail [3].SetActive (false);
			AdsComplete [0].SetActive (false);
			AdsComplete [3].SetActive (false);
			AdsSetting [0].SetActive (false);
			AdsSetting [3].SetActive (false);

			AdsPause [1].SetActive (false);
			AdsPause [4].SetActive (false);
			AdsFail [1].SetActive (false);
			AdsFail [4].SetActive (false);
			AdsComplete [1].SetActive (false);
			AdsComplete [4].SetActive (false);
			AdsSetting [1].SetActive (false);
			AdsSetting [4].SetActive (false);

			AdsPause [2].SetActive (true);
			AdsPause [5].SetActive (true);
			AdsFail [2].SetActive (true);
			AdsFail [5].SetActive (true);
			AdsComplete [2].SetActive (true);
			AdsComplete [5].SetActive (true);
			AdsSetting [2].SetActive (true);
			AdsSetting [5].SetActive (true);
		}

		//reset timer
		if (AdTimer <= 0)
		{
			AdTimer = 31;
		}
	}
}
