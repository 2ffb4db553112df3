/*
 * Plays the main menu through host commands and checks panels, button interactability, printed
 * lines such as ad requests and opened links, and the coin and unlock records in PlayerPrefs.
 * Tests that need coins first call Game.Earn, which gathers ten per checkpoint at level 1 and
 * returns to the menu, so every price check rests on those entries. A click on a button that is
 * not interactable is refused, and the printed line names the button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the MainMenu scene through the host: menus, jet shop and level list.
/// </summary>
public class MenuTests
{
    [Fact]
    public void StartKeepsOneManagerAcrossScenesAndAsksForTheBanner()
    {
        Game game = new Game();
        // host.opening holds the lines printed while the game started, before any command, so the
        // banner request comes from startup.
        Assert.Contains("Ad asked for: banner at BOTTOM_CENTER", game.host.opening);
        Assert.Equal("0", game.Text("TopCoinsText"));
        MyGameManager manager = MyGameManager.instance;
        AdsManager ads = AdsManager.Instance;
        game.Run("click Func_LoadLevel 1", "wait 0.1", "click Func_Pause_Game", "click Func_MainMenu", "wait 0.1");
        // The manager and ads instances captured before the trip to level 1 and back must be the
        // same objects afterwards, so scene loads keep them rather than replacing them.
        Assert.Same(manager, MyGameManager.instance);
        Assert.Same(ads, AdsManager.Instance);
        Assert.Same(manager.gameObject, GameObject.Find("GameManager"));
        // Pausing had set the listener volume to 0, and returning to the menu from the pause panel
        // leaves it at 1.
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void MenuButtonsOpenTheirPanelsAndExitQuits()
    {
        Game game = new Game();
        game.Run("click Play");
        Assert.True(game.Active("panel_JetSelection") && game.Active("Aeroplan") && !game.Active("LiveBgJet"));
        game.Run("click Play_JetSelection");
        Assert.True(game.Active("panel_LevelSelection") && !game.Active("panel_JetSelection"));
        Assert.Contains("Ad asked for: interstitial", game.Run("click Back_LevelSelection"));
        Assert.True(game.Active("panel_MainMenu") && !game.Active("panel_LevelSelection"));
        game.Run("click btn_JetSelection");
        Assert.True(game.Active("panel_JetSelection") && !game.Active("panel_MainMenu"));
        Assert.Contains("Ad asked for: interstitial", game.Run("click Back_JetSelection"));
        Assert.True(game.Active("panel_MainMenu") && game.Active("LiveBgJet") && !game.Active("Aeroplan"));
        game.Run("click Exit_MainMenu");
        Assert.True(game.Active("panel_Quit") && !game.Active("panel_MainMenu"));
        game.Run("click btn_NO");
        Assert.True(game.Active("panel_MainMenu") && !game.Active("panel_Quit"));
        Assert.Contains("The game quits.", game.Run("click Exit"));
        Assert.True(game.host.quit);
    }

    [Fact]
    public void BackKeyLeavesASubPanelThenOpensTheQuitPanel()
    {
        Game game = new Game();
        // Escape first closes an open sub-panel; it opens the quit panel only from the main panel.
        game.Run("click Play", "key Escape");
        Assert.True(game.Active("panel_MainMenu") && !game.Active("panel_JetSelection"));
        game.Run("key Escape");
        Assert.True(game.Active("panel_Quit") && !game.Active("panel_MainMenu"));
    }

    [Fact]
    public void MusicSetsTheListenerAndSoundOnlyTheClick()
    {
        Game game = new Game();
        AudioSource click = game.host.Find("ButtonSound").GetComponent<AudioSource>();
        game.Run("click btn_Settings", "click Func_Music 1");
        Assert.True(game.Active("panel_Settings") && !game.Active("panel_MainMenu"));
        Assert.Equal(0, AudioListener.volume);
        // After Func_Music 1, the host reports MusicOn as not interactable, so that click cannot
        // be repeated. SoundOn behaves the same way after Func_Sound 1.
        Assert.Contains("MusicOn is not interactable.", game.Run("click Func_Music 1"));
        game.Run("click Func_Music 2", "click Func_Sound 1");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, click.volume);
        Assert.False(game.Interactable("SoundOn"));
        game.Run("click Func_ResetSettings", "click btn_Settings_Apply");
        Assert.Equal(1, click.volume);
        Assert.True(game.Interactable("SoundOn") && game.Active("panel_MainMenu") && !game.Active("panel_Settings"));
    }

    [Fact]
    public void MenuPromoImagesRotateAfterElevenThenTenSeconds()
    {
        Game game = new Game();
        // The first change comes between 10.9 and 11.1 s, then every 10 s. AdsSetting goes 0, 1,
        // 2, and AdsQuite is back at 0 by 31.1 s, which is three images cycling.
        game.Run("wait 10.9");
        Assert.Equal("0", game.Shown("AdsSetting"));
        Assert.Equal("0", game.Shown("AdsQuite"));
        game.Run("wait 0.2");
        Assert.Equal("1", game.Shown("AdsSetting"));
        Assert.Equal("1", game.Shown("AdsQuite"));
        game.Run("wait 10");
        Assert.Equal("2", game.Shown("AdsSetting"));
        game.Run("wait 10");
        Assert.Equal("0", game.Shown("AdsQuite"));
    }

    [Fact]
    public void StoreLinksOpenForOneToThreeOnly()
    {
        Game game = new Game();
        var opened = game.Run("click More_Games", "click Func_RateUS", "click Func_GameAd 1", "click Func_GameAd 2", "click Func_GameAd 3", "click Func_GameAd 4")
            .Where(l => l.StartsWith("Open URL: ")).Distinct();
        Assert.Equal(5, opened.Count());
        game.Run("click Func_LoadLevel 1", "wait 0.1");
        opened = game.Run("click Func_GameAd 1", "click Func_GameAd 2", "click Func_GameAd 3", "click Func_GameAd 4").Where(l => l.StartsWith("Open URL: "));
        Assert.Equal(3, opened.Count());
    }

    [Fact]
    public void CarouselShowsOneJetAndALockedJetCannotBeContinuedWith()
    {
        Game game = new Game();
        game.Run("click Play", "click Func_Next_Jet");
        // One Next shows item 1 of each array, the second jet, priced 1000. With too few coins the
        // shortage notice shows, and JetSelected is 2, one more than the shown index.
        Assert.Equal("1", game.Shown("Jet"));
        Assert.Equal("1", game.Shown("Tag"));
        Assert.Equal("1", game.Shown("Statistics"));
        Assert.Equal("1000", game.Text("Tag[1]"));
        Assert.True(game.Active("AmountNotEnough") && game.Interactable("Btn_PreviousJet"));
        Assert.Equal(2, MyGameManager.instance.JetSelected);
        Assert.Contains("btnContinue is not interactable.", game.Run("click Func_JetSelect"));
        game.Run("click Func_Next_Jet", "click Func_Next_Jet");
        Assert.Equal("3", game.Shown("Jet"));
        // Index 3 is the last jet, so Next is disabled. Three Previous clicks return to the first
        // jet, which can be continued with and offers nothing to buy.
        Assert.False(game.Interactable("BtnNextJet"));
        Assert.Equal(4, MyGameManager.instance.JetSelected);
        game.Run("click Func_Previous_Jet", "click Func_Previous_Jet", "click Func_Previous_Jet");
        Assert.Equal("0", game.Shown("Jet"));
        Assert.True(game.Interactable("btnContinue") && game.Interactable("BtnNextJet"));
        Assert.False(game.Interactable("Btn_PreviousJet") || game.Interactable("BtnBuy") || game.Active("AmountNotEnough"));
        Assert.Equal(1, MyGameManager.instance.JetSelected);
    }

    [Fact]
    public void BuyTakesThePriceOnceAndTooFewCoinsBuyNothing()
    {
        Game game = new Game();
        game.Earn(1500);
        game.Run("click Play", "click Func_Next_Jet");
        Assert.True(game.Interactable("BtnBuy") && !game.Active("AmountNotEnough"));
        // Earning 1500 and buying twice leaves 1500 − 1000 = 500, so the second Buy takes nothing.
        // The 500 left cannot buy jet 3 either.
        game.Run("click Buy_Func", "click Buy_Func");
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Jet2"));
        Assert.Equal("Unlocked", game.Text("Tag[1]"));
        Assert.True(game.Interactable("btnContinue") && !game.Interactable("BtnBuy"));
        game.Run("click Func_Next_Jet", "click Buy_Func");
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Jet3"));
    }

    [Fact]
    public void ContinuingFliesTheChosenJet()
    {
        Game game = new Game();
        game.Earn(1000);
        // Exactly the price, 1000, is enough to buy the second jet. Continue leads to the level
        // list, and level 1 then flies Player[1].
        game.Run("click Play", "click Func_Next_Jet", "click Buy_Func", "click Func_JetSelect");
        Assert.True(game.Active("panel_LevelSelection") && !game.Active("panel_JetSelection"));
        game.Run("click Func_LoadLevel 1", "wait 1");
        Assert.Equal("1", game.Shown("Player"));
        Assert.True(game.host.Find("Player[1]").transform.position.z > 5000);
        // Reopening jet selection and continuing at once flies Player[0], so the choice is
        // expected to start over at the first jet.
        game.Run("click Func_MainMenu", "wait 0.1", "click Play", "click Func_JetSelect", "click Func_LoadLevel 1", "wait 0.1");
        Assert.Equal("0", game.Shown("Player"));
    }

    [Fact]
    public void LevelListPagesAndLocks()
    {
        Game game = new Game();
        // At the start only the first level button works, and a click for level 2 is refused.
        Assert.True(game.Interactable("levelButtons[0]") && !game.Interactable("Lock[0]"));
        Assert.False(game.Interactable("levelButtons[1]"));
        Assert.Contains("levelButtons[1] is not interactable.", game.Run("click Func_LoadLevel 2"));
        game.Run("click btn_LevelUP");
        Assert.True(game.Active("P2_LevelsButton") && !game.Active("P1_LevelsButton") && game.Interactable("btn_Down"));
        game.Run("click btn_LevelUP");
        Assert.True(game.Active("P3_LevelsButton") && !game.Interactable("btn_Up"));
        game.Run("click btn_LevelDown");
        Assert.True(game.Active("P2_LevelsButton") && game.Interactable("btn_Up"));
        game.Run("click func_LockButtonClick 2");
        // Clicking a locked level shows the LevelLocked text, which is hidden again within a
        // second.
        Assert.True(game.host.Find("LevelLocked").GetComponent<Text>().enabled);
        game.Run("wait 1");
        Assert.False(game.host.Find("LevelLocked").GetComponent<Text>().enabled);
        game.Run("click Back");
        Assert.True(game.Active("panel_JetSelection") && !game.Active("panel_LevelSelection"));
    }

    [Fact]
    public void UnlockAllLevelsTakesTwoThousandCoinsOnce()
    {
        Game game = new Game();
        // 1990 coins are ten short and unlock nothing. Ten more make 2000, which unlocks all nine
        // buttons, leaves 0 coins and disables the unlock button, so a later 2000 stays untouched.
        game.Earn(1990);
        game.Run("click Func_UnlockAllLevels");
        Assert.False(game.Interactable("levelButtons[1]"));
        Assert.Equal(1990, PlayerPrefs.GetInt("Coins"));
        game.Earn(10);
        game.Run("click Func_UnlockAllLevels", "wait 0.1");
        Assert.True(Enumerable.Range(0, 9).All(i => game.Interactable("levelButtons[" + i + "]")));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.False(game.Interactable("btn_UnlockLevels"));
        game.Earn(2000);
        game.Run("click Func_UnlockAllLevels", "wait 0.1");
        Assert.Equal(2000, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void LoadLevelShowsLoadingAndLoadsGamePlay()
    {
        Game game = new Game();
        GameObject loading = game.host.Find("Panel_loading");
        // Loading a level requests an interstitial, shows the loading panel, switches to GamePlay
        // and stores level 1 both in PlayerPrefs and on the manager.
        Assert.Contains("Ad asked for: interstitial", game.Run("click Func_LoadLevel 1"));
        Assert.True(loading.activeSelf);
        Assert.Equal("GamePlay", game.host.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(1, MyGameManager.instance.level_Selected);
    }
}
