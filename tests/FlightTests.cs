/*
 * Plays the flight scene through the host's text commands and checks what they leave behind: UI
 * text, which objects are active, component fields, Time.timeScale, AudioListener.volume and
 * PlayerPrefs. Most tests start from Level1, a new Game with level 1 loaded, while the promo and
 * drag tests start from a bare Game. Commands run in order, and wait advances the game clock, so
 * each expected value is tied to the seconds since loading. Several tests trace speeds, fuel time
 * and drag angles through those waits.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the GamePlay scene through the host: the timed flight from takeoff through checkpoints to
/// a landing.
/// </summary>
public class FlightTests
{
    static Game Level1()
    {
        Game game = new Game();
        game.Run("click Func_LoadLevel 1", "show");
        return game;
    }

    [Fact]
    public void TimerRollsOverAndRunsOutToAFail()
    {
        Game game = Level1();
        Assert.Equal("7:00", game.Text("timer"));
        game.Run("wait 0.6");
        // Only 0.6 s has passed, yet the clock already reads 6:59, so the display is expected to
        // leave 7:00 within the first second, not after a full one.
        Assert.Equal("6:59", game.Text("timer"));
        Assert.Equal("1", game.Text("PauseTime"));
        Assert.Equal("1", game.Text("PauseLevel"));
        // 420 s is the full 7:00 (7 × 60), more than the 6:59 left. Of every line printed in that
        // wait, exactly one starts with Ad, and it is the interstitial request.
        Assert.Equal(new[] { "Ad asked for: interstitial" }, game.Run("wait 420").Where(l => l.StartsWith("Ad")));
        Assert.True(game.Active("panel_LevelFail"));
        Assert.Equal("1", game.Text("FailLevel"));
        Assert.Equal("0", game.Text("FailCoins"));
        Assert.Equal(0, Time.timeScale);
        // Five Func_Next clicks from the fail panel end on a level whose clock reads 10:00 instead
        // of level 1's 7:00. Leaving the fail screen puts timeScale back to 1.
        game.Run("click Func_Next", "click Func_Next", "click Func_Next", "click Func_Next", "click Func_Next", "show");
        Assert.Equal("10:00", game.Text("timer"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseAndSettingsStopTimeAndSetTheSound()
    {
        Game game = Level1();
        AudioSource click = game.host.Find("buttonSound").GetComponent<AudioSource>();
        game.Run("click Func_Pause_Game");
        Assert.True(game.Active("panel_Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        // Argument 1 turns a setting off and 2 turns it on: Func_Music 2 gives listener volume 1,
        // Func_Sound 1 gives the click source volume 0, and Func_Music 1 below gives listener
        // volume 0. The settings panel keeps time stopped, as the pause panel did.
        game.Run("click Func_Resume_Game", "click btn_Settings", "click Func_Music 2", "click Func_Sound 1");
        Assert.True(game.Active("panel_Settings") && !game.Active("panel_Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, click.volume);
        game.Run("click Func_Music 1");
        Assert.Equal(0, AudioListener.volume);
        game.Run("click btn_Settings_Reset", "click btn_Settings_Apply");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, click.volume);
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.Active("panel_Settings"));
    }

    [Fact]
    public void EndButtonsShowLoadingAndLoadTheirScene()
    {
        Game game = Level1();
        // The rounds share one game, so each starts in the scene the last one loaded. Restart
        // keeps level 1, Next from level 1 stores 2, and MainMenu keeps that 2. Each click is made
        // from the pause panel and must restore timeScale to 1.
        foreach (var (handler, scene, level) in new[] { ("Func_Restart", "GamePlay", 1), ("Func_Next", "GamePlay", 2), ("Func_MainMenu", "MainMenu", 2) })
        {
            GameObject loading = game.host.Find("panel_Loading");
            game.Run("click Func_Pause_Game", "click " + handler);
            Assert.True(loading.activeSelf);
            Assert.Equal(scene, game.host.scene);
            Assert.Equal(level, PlayerPrefs.GetInt("level"));
            Assert.Equal(1, Time.timeScale);
            game.Run("show");
        }
    }

    [Fact]
    public void CompletingPaysAndOpensTheNextLevelOnlyOnce()
    {
        Game game = Level1();
        game.Land();
        Assert.True(game.Active("panel_LevelComplete"));
        Assert.Equal("Good Work Captan!", game.Text("InstructionText"));
        Assert.Equal("250", game.Text("CompleteCoins"));
        Assert.Equal("0", game.Text("CompleteScore"));
        Assert.Equal("5", game.Text("CompleteTime"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelPassed"));
        game.Run("click Func_Pause_Game", "click Func_Resume_Game", "wait 1");
        Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
        game.Run("click Func_Restart", "show");
        // A second landing on the same level adds another 250 (250 + 250 = 500), but LevelPassed
        // stays 1, so the payout repeats while the unlock does not.
        game.Land();
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelPassed"));
    }

    [Fact]
    public void InGamePromoSetsRotateInPairs()
    {
        Game game = new Game();
        // There is no Level1 here, so the clock starts at the load click. At 10.9 s every panel
        // shows images 0 and 3, and at 11.1 s they show 1 and 4. Ten seconds later they show 2 and
        // 5, then 0 and 3 again. Image i is paired with i + 3, and the pair index cycles 0, 1, 2.
        game.Run("click Func_LoadLevel 1", "wait 10.9");
        foreach (string panel in new[] { "AdsPause", "AdsComplete", "AdsFail", "AdsSetting" })
        {
            Assert.Equal("0,3", game.Shown(panel));
        }
        game.Run("wait 0.2");
        Assert.Equal("1,4", game.Shown("AdsPause"));
        game.Run("wait 10");
        Assert.Equal("2,5", game.Shown("AdsComplete"));
        game.Run("wait 10");
        Assert.Equal("0,3", game.Shown("AdsFail"));
    }

    [Fact]
    public void HudShowsDistanceAltitudeWarningAndSpeedLimit()
    {
        Game game = Level1();
        Assert.Equal("0 Miles", game.Text("distancePause"));
        game.Run("wait 1");
        Assert.Equal("20", game.Text("JetSpeed"));
        game.Run("leave ReduceSpeed", "wait 18");
        Assert.Equal("4 Miles", game.Text("distanceComplete"));
        // At 19 s the altitude warning is still off. By 23 s the altitude is between 70 and 200,
        // its animation runs, and the alarm has already played for over a second.
        Assert.False(game.host.Find("Altitude").GetComponent<Animator>().enabled);
        game.Run("wait 4");
        Assert.InRange(int.Parse(game.Text("Altitude")), 70, 200);
        Assert.True(game.host.Find("Altitude").GetComponent<Animator>().enabled);
        AudioSource alarm = game.host.Find("cockpitAlarm").GetComponent<AudioSource>();
        Assert.True(alarm.isPlaying && alarm.time > 1);
        game.Run("enter ReduceSpeed");
        Assert.Equal("Maximum speed.", game.Text("JetSpeed"));
        Assert.True(alarm.isPlaying && alarm.loop);
        Assert.True(game.host.Find("FuelImage").GetComponent<Image>().fillAmount < 1);
    }

    [Fact]
    public void EmptyFuelFailsTheLevelEvenWhilePaused()
    {
        Game game = Level1();
        // While paused, the 7:00 clock cannot fail the level at 420 s, since 830 s pass with no
        // fail. Fuel still drains, though, and empties between 830 and 835 s.
        game.Run("click Func_Pause_Game", "wait 830");
        Assert.False(game.Active("panel_LevelFail"));
        game.Run("wait 5");
        Assert.True(game.Active("panel_LevelFail"));
    }

    [Fact]
    public void OverItsCapAJetLosesBreakForceAFrameDownToTheCap()
    {
        Game game = Level1();
        FlightSystem flight = game.host.Find("Player[0]").GetComponent<FlightSystem>();
        game.Run("leave ReduceSpeed", "wait 5", "enter ReduceSpeed");
        float speed = flight.Speed;
        game.Run("wait 1");
        // One second is expected to remove 60 × 0.2 = 12, the 0.2 BreakForce taken once a frame
        // over 60 frames. For example, 50 becomes 38. The check is to 2 decimals.
        Assert.Equal(speed - 60 * 0.2f, flight.Speed, 2);
        game.Run("wait 10");
        // Ten seconds later the speed sits exactly at 20, so braking stops at the cap and never
        // goes below it.
        Assert.Equal(20, flight.Speed);
    }

    [Fact]
    public void TakeoffAndLandingFollowTheZonesAndRunway()
    {
        Game game = Level1();
        GameObject jet = game.host.Find("Player[0]");
        FlightSystem flight = jet.GetComponent<FlightSystem>();
        GamePlay brake = game.host.Find("CF2-Canvas").GetComponent<GamePlay>();
        game.Run("enter ReduceSpeed");
        Assert.Equal(20, flight.SpeedMax);
        Assert.Equal(0.2f, brake.BreakForce);
        Assert.True(jet.GetComponent<CapsuleCollider>().enabled && !jet.GetComponent<BoxCollider>().enabled);
        // Leaving the runway zone retracts the wheels, raises the cap from 20 to 800, sets
        // BreakForce from 0.2 to 1 and starts a climb. The box collider replaces the capsule only
        // one second later.
        Assert.Contains("Wheels[2], animated WheelUp", game.Run("leave ReduceSpeed", "wait 1", "show"));
        Assert.Equal(800, flight.SpeedMax);
        Assert.Equal(1, brake.BreakForce);
        Assert.True(flight.pitch > 0 && !jet.GetComponent<BoxCollider>().enabled);
        game.Run("wait 1");
        Assert.True(jet.GetComponent<BoxCollider>().enabled && !jet.GetComponent<CapsuleCollider>().enabled);
        game.Run("wait 20");
        Assert.Contains("Wheels[0], animated WheelDown", game.Run("enter Landing", "enter ReduceSpeed", "show"));
        Assert.Equal("Reduce your speed to Land.", game.Text("InstructionText"));
        float pitch = flight.pitch;
        // Touching the runway freezes pitch and clears the prompt. After 20 s of flight the jet
        // lands fast, so the 6 s that Land relies on is not enough, and the panel is expected only
        // within the next 40 s.
        game.Run("hit Runway", "wait 6");
        Assert.Equal(pitch, flight.pitch);
        Assert.Equal("", game.Text("InstructionText"));
        Assert.False(game.Active("panel_LevelComplete"));
        game.Run("wait 40");
        Assert.True(game.Active("panel_LevelComplete"));
    }

    [Fact]
    public void EachCheckpointPaysTenOnce()
    {
        Game game = Level1();
        game.Run("enter CrossPoint", "enter CrossPoint");
        Assert.Null(GameObject.Find("CrossPoint"));
        Assert.Equal(20, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(20, PlayerPrefs.GetInt("Score"));
        Assert.Equal("20", game.Text("CoinsCollected"));
    }

    [Fact]
    public void TouchingSceneCrashesTheJet()
    {
        Game game = Level1();
        GameObject jet = game.host.Find("Player[0]");
        game.Run("hit Scene");
        Assert.True(game.Active("Effect"));
        Assert.False(jet.activeSelf || jet.GetComponent<FlightSystem>().enabled);
        Assert.Contains("No jet is flying.", game.Run("enter CrossPoint"));
    }

    [Fact]
    public void EachLevelStartsAtItsOwnStartPoint()
    {
        Game game = Level1();
        game.Land();
        game.Run("click Func_Next", "show");
        Assert.Equal(10000, game.host.Find("Player[0]").transform.position.z, 0);
        Assert.Equal("0 Miles", game.Text("distancePause"));
        Assert.Equal("7:00", game.Text("timer"));
        game.Run("click Func_MainMenu", "show", "click Func_LoadLevel 2", "show");
        Assert.Equal(10000, game.host.Find("Player[0]").transform.position.z, 0);
        Assert.Equal("0 Miles", game.Text("distanceFail"));
    }

    [Fact]
    public void DraggingTurnsTheMenuJetWithTiltClamped()
    {
        Game game = new Game();
        // The drag is 30 across and 100 on y. Yaw becomes 0 + 30 = 30. Tilt 0 − 100 = −100 is
        // clamped to −25, which reads back as 335 because Euler angles run from 0 to 360.
        game.Run("click Play", "touch 0 0", "drag 30 100", "lift");
        Vector3 angles = game.host.Find("Aeroplan").transform.localEulerAngles;
        Assert.Equal(30, angles.y, 2);
        Assert.Equal(335, angles.x, 2);
        game.host.Find("Aeroplan").GetComponent<RotateOnTouch>().sensitivityX = 2;
        // With sensitivityX at 2, a dx of 10 adds 20 to give a yaw of 50. A dy of −35 moves tilt
        // from −25 to −25 + 35 = 10, so tilt falls by dy times 1.
        game.Run("touch 0 0", "drag 10 -35", "lift");
        angles = game.host.Find("Aeroplan").transform.localEulerAngles;
        Assert.Equal(50, angles.y, 2);
        Assert.Equal(10, angles.x, 2);
    }

    [Fact]
    public void RaycastSphereLogsTheDistanceToThePlayerAbove()
    {
        Game game = Level1();
        // Output lines that parse as numbers are the logged distances; every other line maps to −1
        // and is dropped. The smallest distance must lie between 17 and 17.1.
        var distances = game.Run("wait 6").Select(l => float.TryParse(l, out float d) ? d : -1).Where(d => d >= 0).ToList();
        Assert.NotEmpty(distances);
        Assert.InRange(distances.Min(), 17, 17.1f);
    }
}
