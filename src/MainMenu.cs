/*
 * Runs the main menu. It switches between the main, jet-selection, level-selection, settings and
 * quit panels. count records whether Escape should open the quit panel (0) or go back to the main
 * menu (1), so every panel method sets it. Each frame func_AdChange rotates three ad entries on a
 * 31-second countdown. Start applies the shared sound setting. The settings methods change the
 * global volume or only the click volume, and other buttons open store pages or quit the app.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject panel_MainMenu;
    public GameObject panel_LevelSelection;
    public GameObject panel_JetSelection;
    public GameObject panel_Quit;
    public GameObject panel_Settings;
    public GameObject LiveBgJet;
    public GameObject Aeroplan;

    /// <summary>
    /// Parallel arrays with at least three entries each; entry i of AdsSetting and entry i of
    /// AdsQuite are shown and hidden together.
    /// </summary>
    public GameObject[] AdsSetting;
    public GameObject[] AdsQuite;
    public Text TopLevelCompleteText;
    public Text TopCoinsText;

    public AudioSource ButtonSound;

    public Button SoundOn;
    public Button SoundOff;

    public Button MusicOn;
    public Button MusicOff;

    /// <summary>
    /// 0 while the main menu or the quit panel is open, 1 while a sub-panel is open. Only the
    /// Escape handling in Update reads it.
    /// </summary>
    int count;
    /// <summary>
    /// Countdown in seconds that drives the ad rotation. It is set back to 31 once it reaches 0.
    /// </summary>
    float AdTimer = 31;

    void Start()
    {
        // A sound value of 0 mutes all audio through AudioListener and 1 restores it; any other
        // value leaves the volume as it is. MyGameManager.instance must already be set when Start
        // runs.
        if (MyGameManager.instance.sound == 0)
        {
            AudioListener.volume = 0;
        }
        if (MyGameManager.instance.sound == 1)
        {
            AudioListener.volume = 1;
        }
        TopLevelCompleteText.text = PlayerPrefs.GetInt("LevelPassed").ToString();
        TopCoinsText.text = PlayerPrefs.GetInt("Coins").ToString();
        

        AdsManager.Instance.ShowBannerAtBottom();


    }
    
    void Update()
    {
        //for back button
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonSound.Play();
            
            // The count 0 branch leaves count unchanged and the count 1 branch sets it to 0 only
            // after the first check, so one key press does a single step.
            if (count == 0)
            {
                Debug.Log("main menu back");
                panel_MainMenu.SetActive(false);
                panel_JetSelection.SetActive(false);
                panel_LevelSelection.SetActive(false);
                panel_Quit.SetActive(true);
            }
             if(count == 1)
            {
                Debug.Log("settings/vehicle/levels back");
                LiveBgJet.SetActive(true);
                Aeroplan.SetActive(false);
                panel_MainMenu.SetActive(true);
                panel_JetSelection.SetActive(false);
                panel_LevelSelection.SetActive(false);
                panel_Quit.SetActive(false);
                panel_Settings.SetActive(false);
                count = 0;
            }
        }
        // Runs every frame, whether or not Escape was pressed.
        func_AdChange();
    }

    void func_AdChange()
    {
        AdTimer -= Time.deltaTime;

        // Starting from 31: entry 0 shows for about 11 seconds (31 down to 20), entry 1 from 20
        // down to 10, and entry 2 from 10 down to 0.
        if(AdTimer >= 20)
        {
        AdsSetting[0].SetActive(true);
        AdsQuite[0].SetActive(true);
        AdsSetting[1].SetActive(false);
        AdsQuite[1].SetActive(false);
        AdsSetting[2].SetActive(false);
        AdsQuite[2].SetActive(false);
        }
        if (AdTimer >= 10 && AdTimer < 20)
        {
        AdsSetting[0].SetActive(false);
        AdsQuite[0].SetActive(false);
        AdsSetting[1].SetActive(true);
        AdsQuite[1].SetActive(true);
        AdsSetting[2].SetActive(false);
        AdsQuite[2].SetActive(false);
        }
        if (AdTimer >= 0 && AdTimer < 10)
        {
        AdsSetting[0].SetActive(false);
        AdsQuite[0].SetActive(false);
        AdsSetting[1].SetActive(false);
        AdsQuite[1].SetActive(false);
        AdsSetting[2].SetActive(true);
        AdsQuite[2].SetActive(true);
        }

        // The reset comes after the checks. In the frame where the timer drops below 0, no branch
        // matches and entry 2 stays shown. The next frame starts again near 31 and shows entry 0.
        if(AdTimer <= 0)
        {
            AdTimer = 31;
        }

    }

    public void Play()
    {
        ButtonSound.Play();

        LiveBgJet.SetActive(false);
        Aeroplan.SetActive(true);
        panel_MainMenu.SetActive(false);
        panel_JetSelection.SetActive(true);
        panel_Quit.SetActive(false);
        panel_LevelSelection.SetActive(false);
        // count is 1, so Escape from jet selection goes back to the main menu, which also restores
        // LiveBgJet.
        count = 1;
    }

    public void Play_JetSelection()
    {
        ButtonSound.Play();

        panel_MainMenu.SetActive(false);
        panel_JetSelection.SetActive(false);
        panel_Quit.SetActive(false);
        panel_LevelSelection.SetActive(true);
        count = 1;
    }

    public void Back_LevelSelection()
    {
        ButtonSound.Play();

        panel_MainMenu.SetActive(true);
        panel_JetSelection.SetActive(false);
        panel_LevelSelection.SetActive(false);
        panel_Quit.SetActive(false);
        count = 0;

        // Unlike Back_JetSelection, this leaves LiveBgJet and Aeroplan as they are.
        AdsManager.Instance.ShowInterstitial();

    }
    //jet selection buttons
    public void btn_JetSelection()
    {
        ButtonSound.Play();
        panel_MainMenu.SetActive(false);
        panel_JetSelection.SetActive(true);
        panel_LevelSelection.SetActive(false);
        panel_Quit.SetActive(false);
        count = 1;
    }


    public void Back_JetSelection()
    {
        ButtonSound.Play();

        LiveBgJet.SetActive(true);
        Aeroplan.SetActive(false);
        panel_MainMenu.SetActive(true);
        panel_JetSelection.SetActive(false);
        panel_LevelSelection.SetActive(false);
        count = 0;

        AdsManager.Instance.ShowInterstitial();
    }
    //Settings Methods

    public void btn_Settings()
    {
        ButtonSound.Play();
        panel_Settings.SetActive(true);
        panel_MainMenu.SetActive(false);
        count = 1;

    }

    public void btn_Settings_Apply()
    {
        ButtonSound.Play();
        panel_Settings.SetActive(false);
        panel_MainMenu.SetActive(true);
        count = 0;

    }

    /// <summary>
    /// Index 1 mutes every sound through AudioListener and shows the Off button; index 2 restores
    /// full volume and shows the On button. Any other index only logs. With index 1, the click
    /// plays after the mute, so it is silent.
    /// </summary>
    public void Func_Music(int index)
    {

        if(index == 1)
        {
            MusicOn.GetComponent<Image>().enabled = false;
            MusicOn.GetComponent<Button>().interactable = false;

            MusicOff.GetComponent<Image>().enabled = true;
            MusicOff.GetComponent<Button>().interactable = true;
            AudioListener.volume = 0;
            ButtonSound.Play();

        }
        if(index == 2)
        {
            MusicOn.GetComponent<Image>().enabled = true;
            MusicOn.GetComponent<Button>().interactable = true;

            MusicOff.GetComponent<Image>().enabled = false;
            MusicOff.GetComponent<Button>().interactable = false;
            AudioListener.volume = 1;
            ButtonSound.Play();

        }

        Debug.Log(index);
    }

    /// <summary>
    /// Changes only the volume of the click source and leaves all other audio alone. Index 1 sets
    /// it to 0, so the click played here is silent; index 2 sets it back to 1.
    /// </summary>
    public void Func_Sound(int index)
    {

        if (index == 1)
        {
            SoundOn.GetComponent<Image>().enabled = false;
            SoundOn.GetComponent<Button>().interactable = false;

            SoundOff.GetComponent<Image>().enabled = true;
            SoundOff.GetComponent<Button>().interactable = true;
            ButtonSound.volume = 0;
            ButtonSound.Play();

        }
        if (index == 2)
        {
            SoundOn.GetComponent<Image>().enabled = true;
            SoundOn.GetComponent<Button>().interactable = true;

            SoundOff.GetComponent<Image>().enabled = false;
            SoundOff.GetComponent<Button>().interactable = false;
            ButtonSound.volume = 1;
            ButtonSound.Play();
        }

        Debug.Log(index);
    }

    /// <summary>
    /// Restores full global and click volume, shows the On buttons and hides the Off buttons for
    /// both settings.
    /// </summary>
    public void Func_ResetSettings()
    {
        AudioListener.volume = 1;
        ButtonSound.volume = 1;
        ButtonSound.Play();

        SoundOn.GetComponent<Image>().enabled = true;
        SoundOn.GetComponent<Button>().interactable = true;
        MusicOn.GetComponent<Image>().enabled = true;
        MusicOn.GetComponent<Button>().interactable = true;
        SoundOff.GetComponent<Image>().enabled = false;
        SoundOff.GetComponent<Button>().interactable = false;
        MusicOff.GetComponent<Image>().enabled = false;
        MusicOff.GetComponent<Button>().interactable = false;
    }
    public void btn_NO()
    {
        // Closes the quit panel and returns to the main menu with count 0.
        ButtonSound.Play();

        panel_MainMenu.SetActive(true);
        panel_JetSelection.SetActive(false);
        panel_LevelSelection.SetActive(false);
        panel_Quit.SetActive(false);
        count = 0;
    }

    /// <summary>
    /// Opens the same quit panel that Escape opens at count 0.
    /// </summary>
    public void Exit_MainMenu()
    {
        ButtonSound.Play();
        panel_MainMenu.SetActive(false);
        panel_JetSelection.SetActive(false);
        panel_LevelSelection.SetActive(false);
        panel_Quit.SetActive(true);
        count = 0;

    }
    public void More_Games()
    {
        ButtonSound.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Func_RateUS()
    {
        ButtonSound.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.valvadex.airplane.flight.pilot.simulator");
    }

    /// <summary>
    /// Indexes 1 to 3 each open one store page. Any other index only plays the click.
    /// </summary>
    public void Func_GameAd(int index)
    {
        ButtonSound.Play();
        if (index == 1)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.valvadex.shooting.street.hourse.archer.run");
        }
        if (index == 2)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.valvadex.snow.bike.racing.games");
        }
        if (index == 3)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.valvadex.crime.city.police.car.driving.carchase");
        }


    }

    public void Exit()
    {
        ButtonSound.Play();

        // Application.Quit has no effect in the editor; it only closes a built player.
        Application.Quit();
    }

    

    

}
