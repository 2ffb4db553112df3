/*
 * Runs the level-select screen from values saved in PlayerPrefs. Start opens every level up to the
 * saved "LevelPassed" value and shows the saved coin total. The Up and Down buttons use count to
 * page through three groups of level buttons, and only one group is active at a time.
 * Func_UnlockAllLevels only sets a flag; the next Update charges the coins and opens the levels.
 * Func_LoadLevel records the chosen level and loads the GamePlay scene, and Back returns to jet
 * selection.
 */
using UnityEngine.UI;
using UnityEngine;

public class LevelSelection : MonoBehaviour {


    public GameObject panel_MainMenu;
    public GameObject panel_LevelSelection;
    public GameObject panel_JetSelection;
    public GameObject Panel_loading;
    public GameObject P1_LevelsButton;
    public GameObject P2_LevelsButton;
    public GameObject P3_LevelsButton;
    public GameObject Aeroplan;
    public GameObject LiveBgJet;

    /// <summary>
    /// Parallel arrays indexed by level: entry i of levelButtons is the button for level i, and
    /// entry i of Lock is the lock overlay drawn over it.
    /// </summary>
    public Button[] levelButtons;
    public Button[] Lock;

    
    public Button btn_Up;
    public Button btn_Down;
    public Button btn_UnlockLevels;

    public AudioSource buttonSound;
    public Text LevelLocked;
    public Text totalCash;
    public Text TopLevelCompleteText;

    /// <summary>
    /// Which group of level buttons is shown: 0 for P1, 1 for P2 and 2 for P3. It starts at 0.
    /// </summary>
    int count;

    /// <summary>
    /// Set by Func_UnlockAllLevels and cleared by the next Update, so the purchase is applied in
    /// one frame only.
    /// </summary>
    bool isUnlocked=false;

    void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("level")+" "+ PlayerPrefs.GetInt("LevelPassed"));
        TopLevelCompleteText.text = PlayerPrefs.GetInt("LevelPassed").ToString();
        totalCash.text = PlayerPrefs.GetInt("Coins").ToString();

        // Opens levels 0 to LevelPassed. For example, with LevelPassed 3, indices 0 to 3 become
        // playable and lose their lock image. Both arrays need at least LevelPassed+1 entries.
        for (int i = 0; i < PlayerPrefs.GetInt("LevelPassed")+1; i++)
        {
            levelButtons[i].interactable = true;
            Lock[i].interactable = false;
            Lock[i].GetComponent<Image>().enabled = false;
        }
    }
    void Update()
    {

        if (isUnlocked == true)
        {
            // Marks level 8 as passed, so the loop below opens indices 0 to 8. Each array then
            // needs at least nine entries.
            PlayerPrefs.SetInt("LevelPassed",8);
            for (int i = 0; i < PlayerPrefs.GetInt("LevelPassed") +1; i++)
            {
                levelButtons[i].interactable = true;
                Lock[i].interactable = false;
                Lock[i].GetComponent<Image>().enabled = false;
            }
            // Setting LevelsUnlocked to 1 makes Func_UnlockAllLevels refuse any later purchase, so
            // the 2000 coins below are charged only once.
            PlayerPrefs.SetInt("LevelsUnlocked", 1);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 2000);
            btn_UnlockLevels.GetComponent<Image>().enabled = false;
            btn_UnlockLevels.GetComponent<Button>().interactable = false;

            isUnlocked = false;
        }

    }

    public void btn_LevelUP()
    {
        
        count += 1;
        buttonSound.Play();
        // From group 0, count becomes 1: P2 is shown and the Down button appears. From group 1,
        // count becomes 2: P3 is shown and the Up button is hidden, so count cannot go past 2.
        if(count == 1)
        {
            
            P1_LevelsButton.GetComponent<Animator>().enabled = false;
            P2_LevelsButton.GetComponent<Animator>().enabled = true;
            P3_LevelsButton.GetComponent<Animator>().enabled = false;

            P1_LevelsButton.SetActive(false);
            P2_LevelsButton.SetActive(true);
            P3_LevelsButton.SetActive(false);

            btn_Down.GetComponent<Button>().interactable = true;
            btn_Down.GetComponent<Image>().enabled = true;
            
            
        }
        if(count == 2)
        {
            
            P1_LevelsButton.GetComponent<Animator>().enabled = false;
            P2_LevelsButton.GetComponent<Animator>().enabled = false;
            P3_LevelsButton.GetComponent<Animator>().enabled = true;

            P1_LevelsButton.SetActive(false);
            P2_LevelsButton.SetActive(false);
            P3_LevelsButton.SetActive(true);

            count = 2;

            btn_Up.GetComponent<Button>().interactable = false;
            btn_Up.GetComponent<Image>().enabled = false;

        }
        Debug.Log(count);
    }
    public void btn_LevelDown()
    {
        count -= 1;
        buttonSound.Play();
        // Going from group 1 to 0 shows P1, brings back Up and hides Down. Going from group 2 to 1
        // shows P2 and brings back Up.
        if (count == 0)
        {
            P1_LevelsButton.GetComponent<Animator>().enabled = true;
            P2_LevelsButton.GetComponent<Animator>().enabled = false;
            P3_LevelsButton.GetComponent<Animator>().enabled = false;

            P1_LevelsButton.SetActive(true);
            P2_LevelsButton.SetActive(false);
            P3_LevelsButton.SetActive(false);

            btn_Up.GetComponent<Button>().interactable = true;
            btn_Up.GetComponent<Image>().enabled = true;
            btn_Down.GetComponent<Button>().interactable = false;
            btn_Down.GetComponent<Image>().enabled = false;

            count = 0;
            
        }
        if (count == 1)
        {
            P1_LevelsButton.GetComponent<Animator>().enabled = false;
            P2_LevelsButton.GetComponent<Animator>().enabled = true;
            P3_LevelsButton.GetComponent<Animator>().enabled = false;

            P1_LevelsButton.SetActive(false);
            P2_LevelsButton.SetActive(true);
            P3_LevelsButton.SetActive(false);

            btn_Up.GetComponent<Button>().interactable = true;
            btn_Up.GetComponent<Image>().enabled = true;

        }
        Debug.Log(count);
    }

    //locked funtions start
    public void func_LockButtonClick()
    {

       LevelLocked.GetComponent<Text>().enabled = true;
       // Invoke calls TextHide by its name one second later, so the "level locked" message stays
       // visible for about one second.
       Invoke("TextHide",1);

    }
    void TextHide()
    {
        LevelLocked.GetComponent<Text>().enabled = false;
    }
    //locked functions end

    public void Func_LoadLevel(int level)
    {
       
        buttonSound.Play();
        panel_LevelSelection.SetActive(false);
        Panel_loading.SetActive(true);
        // The chosen index is stored both in the shared manager and in PlayerPrefs "level" before
        // the GamePlay scene is loaded.
        MyGameManager.instance.level_Selected = level;

        
        for (int i = 0; i <= level; i++)
        {
            PlayerPrefs.SetInt("level",level);
        }

        UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlay");

        // LoadScene finishes on the next frame, so this call still runs in the current scene.
        AdsManager.Instance.ShowInterstitial();
    }

    public void Func_UnlockAllLevels()
    {
        
            // Both conditions must hold: at least 2000 coins and no earlier purchase. Otherwise
            // nothing happens. The coins are charged later, in Update, not here.
            if (PlayerPrefs.GetInt("Coins") >= 2000 && PlayerPrefs.GetInt("LevelsUnlocked") == 0)
            {
                isUnlocked = true;
                Debug.Log(isUnlocked);
            }

    }


    //back button
    public void Back()
    {
        buttonSound.Play();

        // Returns to the jet-selection panel and shows the Aeroplan model in place of the live
        // background jet.
        LiveBgJet.SetActive(false);
        Aeroplan.SetActive(true);
        panel_MainMenu.SetActive(false);
        panel_JetSelection.SetActive(true);
        Panel_loading.SetActive(false);
        panel_LevelSelection.SetActive(false);

        AdsManager.Instance.ShowInterstitial();
    }
}
