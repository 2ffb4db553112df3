/*
 * Drives a jet-picking screen. The player steps through four jets with next and previous buttons,
 * and each jet's model, tag and statistics panel are shown by index. Locked jets can be bought
 * with the Coins balance kept in PlayerPrefs. The shared count field is the index of the jet on
 * screen: the navigation methods change it first, then set the Continue, Buy, Previous and Next
 * buttons and the not-enough-coins notice from Coins and the JetN ownership flags, record count +
 * 1 in MyGameManager.instance.JetSelected, and call the three activation helpers. Buy_Func spends
 * coins on the jet at count and sets its flag, and Func_JetSelect moves on to the level-selection
 * panel; a flag of 1 means owned, and since PlayerPrefs.GetInt returns 0 for a missing key, an
 * unset flag reads as locked.
 */
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.SocialPlatforms;

/// <summary>
/// Buttons are switched in pairs, Button.interactable together with the Image's enabled flag, so a
/// button is meant to be either visible and clickable or neither.
/// </summary>
public class JetSelection : MonoBehaviour{

    public GameObject panel_MainMenu;
    public GameObject panel_LevelSelection;
    public GameObject panel_JetSelection;
    public GameObject Aeroplan;
    public GameObject LiveBgJet;
    /// <summary>
    /// Tag, Jet and Statistics are parallel arrays indexed by count, so entry i of each belongs to
    /// the same jet. Each needs at least four entries, and each Tag entry needs a Text component,
    /// because price and Unlocked labels are written into it.
    /// </summary>
    public GameObject [] Tag;
    public GameObject [] Jet;
    public GameObject[] Statistics;
    /// <summary>
    /// Notice shown when the jet on screen is locked and Coins is below its price; the other
    /// branches hide it.
    /// </summary>
    public GameObject AmountNotEnough;


    /// <summary>
    /// Index of the jet on screen, from 0 to 3, starting at the default 0 to match Start showing
    /// Jet[0]. A jet's price is count × 1000 and its ownership key is Jet followed by count + 1, so
    /// count 2 costs 2000 and uses Jet3.
    /// </summary>
    int count;
    public Button  btnContinue;
    public Button Btn_PreviousJet;
    public Button BtnNextJet;
    public Button BtnBuy;
    public Text cash;
    public AudioSource buttonSound;

    /// <summary>
    /// Shows the first jet and its tag and records jet 1 as selected. Other jets, tags and
    /// statistics panels keep whatever active state the scene gives them until the first navigation
    /// call.
    /// </summary>
    void Start(){
        Jet[0].SetActive(true);
        Tag[0].SetActive(true);
        MyGameManager.instance.JetSelected = 1;
        cash.text = PlayerPrefs.GetInt("Coins").ToString();
        AmountNotEnough.SetActive(false);
    }

    /// <summary>
    /// Reads Coins again every frame, so the label follows purchases made here and any other writer
    /// of that key without a refresh call.
    /// </summary>
    void Update(){
        cash.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    /// <summary>
    /// Buys the jet at count when Coins covers count × 1000; with too few coins, or at count 0,
    /// nothing changes. Example: count 2 with 2500 coins and Jet3 at 0 leaves 500 coins, Jet3 at 1,
    /// the tag reading Unlocked, Continue shown and Buy hidden.
    /// </summary>
    public void Buy_Func()
    {
        if (count == 1 && PlayerPrefs.GetInt("Coins") >= 1000)
        {
            // The flag check stops a second press from charging again for a jet that is already
            // owned.
            if(PlayerPrefs.GetInt("Jet2") == 0){
                btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
              
                Tag[count].GetComponent<Text>().text = "Unlocked";
                AmountNotEnough.SetActive(false);
                // Reads Coins afresh and subtracts the fixed price; the outer check keeps the
                // balance at zero or above.
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 1000);
                PlayerPrefs.SetInt("Jet2", 1);
            }

            // Runs after the purchase block, so it sees the flag just set to 1 and hides Buy in
            // the same click; it also hides Buy when the jet was owned before.
            if(PlayerPrefs.GetInt("Jet2") == 1){
                BtnBuy.GetComponent<Button>().interactable = false;  BtnBuy.GetComponent<Image>().enabled = false;
            }
        }

        // Same steps for the jet at index 2: price 2000, flag Jet3.
        if (count == 2 && PlayerPrefs.GetInt("Coins") >= 2000)
        {
            if(PlayerPrefs.GetInt("Jet3") == 0){
                btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
                Tag[count].GetComponent<Text>().text = "Unlocked";
                AmountNotEnough.SetActive(false);
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 2000);
                PlayerPrefs.SetInt("Jet3", 1);
            }

            if(PlayerPrefs.GetInt("Jet3") == 1){
                BtnBuy.GetComponent<Button>().interactable = false;  BtnBuy.GetComponent<Image>().enabled = false;
            }
        }

        // Same steps for the jet at index 3: price 3000, flag Jet4.
        if (count == 3 && PlayerPrefs.GetInt("Coins") >= 3000)
        {
           if(PlayerPrefs.GetInt("Jet4") == 0){
                btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
                Tag[count].GetComponent<Text>().text = "Unlocked";
                AmountNotEnough.SetActive(false);
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 3000);
                PlayerPrefs.SetInt("Jet4", 1);
           }

            if(PlayerPrefs.GetInt("Jet4") == 1){
                   BtnBuy.GetComponent<Button>().interactable = false;  BtnBuy.GetComponent<Image>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Advances count first, then the branch for the new value sets every button and label for that
    /// jet. The branches are separate ifs rather than else-ifs, so a branch that writes count must
    /// leave it at its own value to keep the later branches from running.
    /// </summary>
    public void Func_Next_Jet()
    {
        count++;
        buttonSound.Play();

        // Matches only when count was -1 before the increment.
        if (count == 0){
            AmountNotEnough.SetActive(false);
            btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
            Btn_PreviousJet.GetComponent<Button>().interactable = false; Btn_PreviousJet.GetComponent<Image>().enabled = false;

            MyGameManager.instance.JetSelected = 1;
            print(MyGameManager.instance.JetSelected);

            if(PlayerPrefs.GetInt("Jet1") == 1){
                BtnBuy.GetComponent<Button>().interactable = false;  BtnBuy.GetComponent<Image>().enabled = false;
            }

            JetActivation_Func(count);
            TagActivation_Func(count);
            count = 0;
        }
        if (count == 1)
        {
            // Moving past the first jet makes Previous usable again.
            Btn_PreviousJet.GetComponent<Button>().interactable = true; Btn_PreviousJet.GetComponent<Image>().enabled = true;

            // With enough coins the tag shows the price or Unlocked, depending on ownership. With
            // too few coins the tag text is left as it was, and only the notice depends on
            // ownership.
            if(PlayerPrefs.GetInt("Coins") >= 1000){
                if(PlayerPrefs.GetInt("Jet2") == 0){
                    btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;            
                    Tag[count].GetComponent<Text>().text = "1000";
                    BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
                }

                if(PlayerPrefs.GetInt("Jet2") == 1){
                    Tag[count].GetComponent<Text>().text = "Unlocked";  AmountNotEnough.SetActive(false);  
                    btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;      
                    BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
                }
            }
            else if(PlayerPrefs.GetInt("Jet2") == 0){
                AmountNotEnough.SetActive(true);
            }
            else{
                AmountNotEnough.SetActive(false);
            }

            // These <= checks overlap the >= block at exactly 1000 and give the same result there.
            // Below 1000 they set Continue and Buy by ownership: with 600 coins and Jet2 at 0, the
            // notice, a hidden Continue and a visible Buy all appear, and Buy_Func then declines
            // the purchase.
            if(PlayerPrefs.GetInt("Coins") <= 1000 && PlayerPrefs.GetInt("Jet2") == 0){
                   btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;
                   BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
            }

            if(PlayerPrefs.GetInt("Coins") <= 1000 && PlayerPrefs.GetInt("Jet2") == 1){
                   btnContinue.GetComponent<Image>().enabled = true; btnContinue.GetComponent<Button>().interactable = true;
                   BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
                 
                   AmountNotEnough.SetActive(false);
            }

            // The selection is recorded whether or not the jet is owned; ownership shows only
            // through the Continue and Buy buttons.
            MyGameManager.instance.JetSelected = 2;
            print(MyGameManager.instance.JetSelected);
            JetActivation_Func(count);
            TagActivation_Func(count); 
            Statistics_Func(count);
        }

        // Same steps for the jet at index 2, with price 2000 and flag Jet3. Previous and Next are
        // left in their current state.
        if (count == 2)
        {
            if(PlayerPrefs.GetInt("Coins") >= 2000){
                if(PlayerPrefs.GetInt("Jet3") == 0){
                    btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;
                    Tag[count].GetComponent<Text>().text = "2000";
                    BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
                }

                if(PlayerPrefs.GetInt("Jet3") == 1){
                    btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
                    Tag[count].GetComponent<Text>().text = "Unlocked";
                    BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
                    AmountNotEnough.SetActive(false);
                }
            }
            else if(PlayerPrefs.GetInt("Jet3") == 0){
                AmountNotEnough.SetActive(true);
            }
            else{
                AmountNotEnough.SetActive(false);
            }


            if(PlayerPrefs.GetInt("Coins") <= 2000 && PlayerPrefs.GetInt("Jet3") == 0){
                 btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;
                 BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
            }

            if(PlayerPrefs.GetInt("Coins") <= 2000 && PlayerPrefs.GetInt("Jet3") == 1){
                 btnContinue.GetComponent<Image>().enabled = true; btnContinue.GetComponent<Button>().interactable = true;
                 BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            }

            MyGameManager.instance.JetSelected = 3;
            print(MyGameManager.instance.JetSelected);

            JetActivation_Func(count);
            TagActivation_Func(count);
            Statistics_Func(count);
        }


        // At the last jet Next is hidden, so the UI cannot push count past 3.
        if (count == 3)
        {
            BtnNextJet.GetComponent<Button>().interactable = false; BtnNextJet.GetComponent<Image>().enabled = false;

            if(PlayerPrefs.GetInt("Coins") >= 3000){
                if(PlayerPrefs.GetInt("Jet4") == 0){
                   btnContinue.GetComponent<Image>().enabled = false;
                    Tag[count].GetComponent<Text>().text = "3000";
                    BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
                }

                if(PlayerPrefs.GetInt("Jet4") == 1){
                   btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
                   Tag[count].GetComponent<Text>().text = "Unlocked";
                   BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
                   AmountNotEnough.SetActive(false);
                }
            }
            else if(PlayerPrefs.GetInt("Jet4") == 0){
                AmountNotEnough.SetActive(true);
            }
            else{
                 AmountNotEnough.SetActive(false);
            }


            // Decides Continue and Buy for the jet at index 3 when coins are at most 3000, using
            // the same overlap rule as the index 1 branch.
            if(PlayerPrefs.GetInt("Coins") <= 3000 && PlayerPrefs.GetInt("Jet4") == 0){
                 btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;
                 BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
            }

            if(PlayerPrefs.GetInt("Coins") <= 3000 && PlayerPrefs.GetInt("Jet4") == 1){
                 btnContinue.GetComponent<Image>().enabled = true; btnContinue.GetComponent<Button>().interactable = true;
                 BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            }

            // Records jet 4 whether or not it is owned.
            MyGameManager.instance.JetSelected = 4;
            print(MyGameManager.instance.JetSelected);

            JetActivation_Func(count);
            TagActivation_Func(count);
            Statistics_Func(count);
            count = 3;
        }

    }
    /// <summary>
    /// Mirror of Func_Next_Jet: it decrements count, hides the notice up front and lets the
    /// matching branch rebuild the buttons. A branch shows the notice again only for a locked jet
    /// that the balance cannot cover.
    /// </summary>
    public void Func_Previous_Jet()
    {
        count--;
        AmountNotEnough.SetActive(false);
        buttonSound.Play();

        // The first jet needs no purchase, so Continue is shown, Buy is hidden, and Previous is
        // hidden because nothing comes before it. This branch also switches on Statistics[0].
        if (count == 0)
        {
            btnContinue.GetComponent<Button>().interactable = true;
            btnContinue.GetComponent<Image>().enabled = true;
            BtnBuy.GetComponent<Image>().enabled = false; BtnBuy.GetComponent<Button>().interactable = false;
            Btn_PreviousJet.GetComponent<Button>().interactable = false;
            Btn_PreviousJet.GetComponent<Image>().enabled = false;

            MyGameManager.instance.JetSelected = 1;
            print(MyGameManager.instance.JetSelected);

            JetActivation_Func(count);
            TagActivation_Func(count);
            Statistics_Func(count);
            count = 0;
        }
        // Next is not touched here. It is hidden only at index 3, and going back from 3 lands on
        // 2, whose branch shows it again.
        if (count == 1)
        {
             AmountNotEnough.SetActive(false);
            if(PlayerPrefs.GetInt("Coins") >= 1000){
                if(PlayerPrefs.GetInt("Jet2") == 0){
                    btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;
                    BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
                    Tag[count].GetComponent<Text>().text = "1000";
                }

                if(PlayerPrefs.GetInt("Jet2") == 1){
                    btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
                    BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
                    Tag[count].GetComponent<Text>().text = "Unlocked";
                }
            }
            else if(PlayerPrefs.GetInt("Jet2") == 0){
                AmountNotEnough.SetActive(true);
            }
            else{
                AmountNotEnough.SetActive(false);
            }


            // Same overlap rule as in Func_Next_Jet: at 1000 coins or fewer, ownership alone
            // decides between Continue and Buy.
            if(PlayerPrefs.GetInt("Coins") <= 1000 && PlayerPrefs.GetInt("Jet2") == 0){
                 btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;
                 BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
            }

            if(PlayerPrefs.GetInt("Coins") <= 1000 && PlayerPrefs.GetInt("Jet2") == 1){
                 btnContinue.GetComponent<Image>().enabled = true; btnContinue.GetComponent<Button>().interactable = true;
                 BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            }

            // Records jet 2 whether or not it is owned.
            MyGameManager.instance.JetSelected = 2;
            print(MyGameManager.instance.JetSelected);
            JetActivation_Func(count);
            TagActivation_Func(count);
            Statistics_Func(count);
        }
        // Shows Next again, because the player may have just come back from index 3, where it was
        // hidden.
        if (count == 2)
        {
            BtnNextJet.GetComponent<Button>().interactable = true;
            BtnNextJet.GetComponent<Image>().enabled = true;

            AmountNotEnough.SetActive(false);
            if(PlayerPrefs.GetInt("Coins") >= 2000){
                if(PlayerPrefs.GetInt("Jet3") == 0){
                   btnContinue.GetComponent<Button>().interactable = false;
                   btnContinue.GetComponent<Image>().enabled = false;
                   BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
                   Tag[count].GetComponent<Text>().text = "2000";
                }

                if(PlayerPrefs.GetInt("Jet3") == 1){
                   btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
                   BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
                   Tag[count].GetComponent<Text>().text = "Unlocked";
                }
            }
            else if(PlayerPrefs.GetInt("Jet3") == 0){
                AmountNotEnough.SetActive(true);
            }
            else{
                AmountNotEnough.SetActive(false);
            }


             if(PlayerPrefs.GetInt("Coins") <= 2000 && PlayerPrefs.GetInt("Jet3") == 0){
                 btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;
                 BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
            }

            if(PlayerPrefs.GetInt("Coins") <= 2000 && PlayerPrefs.GetInt("Jet3") == 1){
                 btnContinue.GetComponent<Image>().enabled = true; btnContinue.GetComponent<Button>().interactable = true;
                 BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            }

            MyGameManager.instance.JetSelected = 3;
            print(MyGameManager.instance.JetSelected);
            JetActivation_Func(count);
            TagActivation_Func(count);
            Statistics_Func(count);
        }

        // Matches only when count was 4 before the decrement. In this branch JetSelected is set to
        // 4 only inside the enough-coins block.
        if (count == 3)
        {
            AmountNotEnough.SetActive(false);
            if(PlayerPrefs.GetInt("Coins") >= 3000){
                if(PlayerPrefs.GetInt("Jet4") == 0){
                    btnContinue.GetComponent<Button>().interactable = false;
                    btnContinue.GetComponent<Image>().enabled = false;
                    BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
                    Tag[count].GetComponent<Text>().text = "3000";
                }

                if(PlayerPrefs.GetInt("Jet4") == 1){
                    btnContinue.GetComponent<Button>().interactable = true; btnContinue.GetComponent<Image>().enabled = true;
                    BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
                    Tag[count].GetComponent<Text>().text = "Unlocked";
                }
                MyGameManager.instance.JetSelected = 4;
                print(MyGameManager.instance.JetSelected);
            }
            else if(PlayerPrefs.GetInt("Jet4") == 0){
                AmountNotEnough.SetActive(true);
            }
            else{
                AmountNotEnough.SetActive(false);
            }


            if(PlayerPrefs.GetInt("Coins") <= 3000 && PlayerPrefs.GetInt("Jet4") == 0){
                 btnContinue.GetComponent<Image>().enabled = false; btnContinue.GetComponent<Button>().interactable = false;
                 BtnBuy.GetComponent<Button>().interactable = true; BtnBuy.GetComponent<Image>().enabled = true;
            }

            if(PlayerPrefs.GetInt("Coins") <= 3000 && PlayerPrefs.GetInt("Jet4") == 1){
                 btnContinue.GetComponent<Image>().enabled = true; btnContinue.GetComponent<Button>().interactable = true;
                 BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            }

            JetActivation_Func(count);
            TagActivation_Func(count);
            Statistics_Func(count);
            count = 3;
        }
    }

    /// <summary>
    /// Writes the starting ownership state: jet 1 owned and jets 2 to 4 locked. Coins is left
    /// unchanged.
    /// </summary>
    void ResetPlayerPrefs()
    {
        PlayerPrefs.SetInt("Jet1", 1);
        PlayerPrefs.SetInt("Jet2", 0);
        PlayerPrefs.SetInt("Jet3", 0);
        PlayerPrefs.SetInt("Jet4", 0);
    }

    /// <summary>
    /// Each of the four checks writes to Tag[count], the tag of the jet on screen, not to the tag
    /// of the jet whose flag it reads. If any flag is 1, the shown tag reads Unlocked, Buy is
    /// hidden and the notice is cleared.
    /// </summary>
    void SetStates(){

        if (PlayerPrefs.GetInt("Jet1") == 1)
        {
            Tag[count].GetComponent<Text>().text = "Unlocked";
            BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            AmountNotEnough.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Jet2") == 1)
        {
            Tag[count].GetComponent<Text>().text = "Unlocked";
            BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            AmountNotEnough.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Jet3") == 1)
        {
            Tag[count].GetComponent<Text>().text = "Unlocked";
            BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            AmountNotEnough.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Jet4") == 1)
        {
            Tag[count].GetComponent<Text>().text = "Unlocked";
            BtnBuy.GetComponent<Button>().interactable = false; BtnBuy.GetComponent<Image>().enabled = false;
            AmountNotEnough.SetActive(false);
        }

    }

    /// <summary>
    /// Leaves the jet screen for level selection and does not write JetSelected. The jet recorded
    /// in MyGameManager is whichever the last navigation call set, or 1 from Start if there was
    /// none. The Aeroplan object is swapped for LiveBgJet, and both the main menu and jet panels
    /// are hidden before the level panel is shown.
    /// </summary>
    public void Func_JetSelect()
    {
        Aeroplan.SetActive(false);
        LiveBgJet.SetActive(true);

        buttonSound.Play();

        panel_MainMenu.SetActive(false);
        panel_JetSelection.SetActive(false);
        panel_LevelSelection.SetActive(true);

    }

    /// <summary>
    /// Hides every jet and then shows the one at index, so only that one stays active. An index
    /// outside Jet throws IndexOutOfRangeException after all the jets have already been hidden.
    /// </summary>
    public void JetActivation_Func(int index)
    {
        foreach (GameObject Jet_Blank in Jet){

            Jet_Blank.SetActive(false);
        }
        Jet[index].SetActive(true);

    }

    /// <summary>
    /// Same hide-all-then-show pattern for the tags, which must match Jet index for index.
    /// </summary>
    public void TagActivation_Func(int index)
    {
        foreach (GameObject Tag_Blank in Tag){

            Tag_Blank.SetActive(false);
        }
        Tag[index].SetActive(true);
    }

    /// <summary>
    /// Same pattern for the statistics panels. Start does not call this, so the panels keep their
    /// scene state until the first navigation call.
    /// </summary>
    public void Statistics_Func(int index)
    {
        foreach (GameObject Statistics_Blank in Statistics){

            Statistics_Blank.SetActive(false);

        }
        Statistics[index].SetActive(true);
    }
}
