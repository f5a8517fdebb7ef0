/*
 * Plays levels through Host's Play helper, which boots to the menu, applies pref commands, clicks
 * the mode and level and waits for GamePlay. It then drives the level with click and wait commands
 * and checks the GameManager's counter and clock texts, panels, Time.timeScale, scene, preferences
 * and console output. Tests that try a second case call Engine.Reset first, since Host resets only
 * once per test.
 */
using UnityEngine;
using Xunit;

public class GameplayTests : Host
{
    [Fact]
    public void LevelSetup()
    {
        // SelectRod 2 picks index 2 of the player, control and walk arrays, 5th_tex 4 picks
        // purchasestex[3], and mode 2 shows Levels[1] and FishesMode[1].
        GameManager game = Play(2, 12, "pref SelectRod 2", "pref 5th_text true", "pref 6th_text true", "pref 5th_tex 4");
        Assert.True(game.Player[2].activeSelf && game.GamePlayControls[2].activeSelf && game.WalkPlayer[2].activeSelf);
        Assert.Equal(10, game.Player[2].transform.position.x);
        Assert.True(game.Levels[1].activeSelf && game.FishesMode[1].activeSelf);
        Assert.Same(game.Skybox[2], RenderSettings.skybox);
        Assert.Same(game.purchasestex[3], game.mainTexture[1].mainTexture);
        Assert.Equal("0 / 4", game.CountText.text);
        Assert.Equal("01 : 29 ", game.TimeText.text);
        Assert.False(game.StartPanal.activeSelf);
    }

    [Fact]
    public void LevelTables()
    {
        // Each row is mode, level, counter text and the clock text read 0.05 s after loading, such
        // as mode 2 level 11 giving "0 / 2" and "01 : 24 ".
        var rows = new[] { (1, 16, "0 / 8", "04 : 59 "), (2, 11, "0 / 2", "01 : 24 "), (3, 18, "0 / 3", "02 : 19 "), (4, 20, "0 / 6", "04 : 19 "), (5, 16, "0 / 1", "00 : 54 ") };
        foreach (var (mode, level, target, clock) in rows)
        {
            Engine.Reset();
            GameManager game = Play(mode, level);
            Assert.Equal(target, game.CountText.text);
            Assert.Equal(clock, game.TimeText.text);
        }
        Engine.Reset();
        // Play skips the level click for mode 6, so its 0 is unused; 10 s later the clock reads
        // "00 : 19 ".
        Play(6, 0);
        Run("wait 10");
        Assert.Equal("00 : 19 ", Script<GameManager>().TimeText.text);
        Engine.Reset();
        GameManager boat = Play(3, 11);
        Assert.True(boat.HelpBg.activeSelf);
        Assert.Equal("_objectives[4]", Objective(boat));
    }

    [Fact]
    public void CountdownAndTimeUp()
    {
        GameManager game = Play(1, 2);
        // Level 1-2 reads "00 : 19 " after 20 s; 20 s more run out the clock, opening the rewarded
        // popup with timeScale 0.
        Run("wait 20");
        Assert.Equal("00 : 19 ", game.TimeText.text);
        Run("wait 20");
        Assert.True(game.RewardedPopup.activeSelf);
        Assert.True(game.RewardedBtn.GetComponent<Animation>().isPlaying);
        Assert.Equal(0, Time.timeScale);
        // 3 s after that check the loading bar is between 0.5 and 0.6 full, 2.7 s more bring
        // GameOverScene at timeScale 1, and about 3 s after that Menu.
        Run("wait 3");
        Assert.InRange(game.Loading.fillAmount, 0.5f, 0.6f);
        Run("wait 2.7");
        Assert.Equal("GameOverScene", Scene);
        Assert.Equal(1, Time.timeScale);
        Run("wait 3.05");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void ExtraTime()
    {
        GameManager game = Play(1, 2);
        Run("wait 40");
        Assert.True(game.RewardedPopup.activeSelf);
        // The rewarded video closes the popup, restores timeScale 1 and sets the clock to "00 : 39
        // ", which runs out again within the next 40 s.
        Run("click GameManager.RewardedVideo", "wait 0.05");
        Assert.Contains("Ad shown: rewardedVideo", Output);
        Assert.False(game.RewardedPopup.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("00 : 39 ", game.TimeText.text);
        Run("wait 40");
        Assert.True(game.RewardedPopup.activeSelf);
    }

    [Fact]
    public void ExtraTimeMistakes()
    {
        // With the network off a click shows no ad and no message. Opening GamePlay straight from
        // prefs instead, without the menu, two clicks show VideoAdMessage for about a second and
        // log that the rewarded ad is not available.
        GameManager game = Play(1, 2, "net off");
        Run("wait 40", "click GameManager.RewardedVideo", "wait 0.05");
        Assert.DoesNotContain("Ad shown", Output);
        Assert.True(game.RewardedPopup.activeSelf);
        Assert.False(game.VideoAdMessage.activeSelf);

        Engine.Reset();
        Run("pref Mode 1", "pref Level 2");
        Program.Open("GamePlay");
        game = Script<GameManager>();
        Run("wait 40", "click GameManager.RewardedVideo", "click GameManager.RewardedVideo");
        Assert.True(game.VideoAdMessage.activeSelf);
        Assert.Contains("Analytics: Rewarded Not Available", Output);
        Run("wait 1.05");
        Assert.False(game.VideoAdMessage.activeSelf);
        Assert.InRange(game.Loading.fillAmount, 0.15f, 0.25f);
    }

    [Fact]
    public void PauseAndResume()
    {
        GameManager game = Play(1, 3);
        // A fresh level 1-3 reads "01 : 09 ", as Restart shows, so the same text after 5 s paused
        // means the clock stood still; 10 s after Resume it reads "00 : 59 ".
        Run("click GameManager.Pause", "wait 5");
        Assert.True(game.PauseDialog.activeSelf);
        Assert.Equal("01 : 09 ", game.TimeText.text);
        Assert.Contains("Ad shown: default", Output);
        Run("click GameManager.Resume", "wait 10");
        Assert.False(game.PauseDialog.activeSelf);
        Assert.Equal("00 : 59 ", game.TimeText.text);
    }

    [Fact]
    public void Help()
    {
        GameManager game = Play(1, 1);
        Assert.True(game.StartPanal.activeSelf);
        Assert.Equal("_objectives[0]", Objective(game));
        Run("click GameManager.HelpCall");
        Assert.True(game.ObjectiveDescription.activeSelf && !game.StartPanal.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // HelpCall swaps StartPanal for ObjectiveDescription at timeScale 0; InfoButton reopens it
        // during play, and 10 s after StartingGame closes it the clock goes from "00 : 35 " to "00
        // : 25 ".
        Run("click GameManager.StartingGame", "wait 5", "click GameManager.InfoButton", "wait 1");
        Assert.True(game.ObjectiveDescription.activeSelf);
        Assert.Equal("00 : 35 ", game.TimeText.text);
        Run("click GameManager.StartingGame", "wait 10");
        Assert.False(game.ObjectiveDescription.activeSelf);
        Assert.Equal("00 : 25 ", game.TimeText.text);
    }

    [Fact]
    public void InfoOnBoatLevels10And20()
    {
        GameManager game = Play(3, 10);
        Run("click GameManager.InfoButton");
        Assert.True(game.ObjectiveDescription.activeSelf);
        Assert.Equal("_objectives[3]", Objective(game));
        Engine.Reset();
        game = Play(3, 20);
        Run("click GameManager.InfoButton");
        Assert.Equal("_objectives[4]", Objective(game));
    }

    [Fact]
    public void SnowUrgentCall()
    {
        // The snow urgent call appears at 30 s with ColorFishes[2] and timeScale 0; 60.05 s after
        // dismissing it that fish is hidden and the clock reads "01 : 09 ".
        GameManager game = Play(4, 3);
        Run("wait 30");
        Assert.True(game.UrgentCallBg.activeSelf && game.ColorFishes[2].activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run("click GameManager.UrgentPopup");
        Assert.False(game.UrgentCallBg.activeSelf);
        Run("wait 60.05");
        Assert.False(game.ColorFishes[2].activeSelf);
        Assert.Equal("01 : 09 ", game.TimeText.text);
    }

    [Fact]
    public void LevelComplete()
    {
        // Winning stream level 5 with the stream counter at 3 raises only that counter, to 4, so
        // stream button 4 unlocks and button 5 stays locked; OnNext on a replayed level 2 without
        // a win leaves it at 4.
        Play(2, 5, "pref unlocklevelsStream 3", "pref unlocklevels 0", "pref Level 9");
        Run("click GameManager.GameWin", "click GameManager.OnNext", "wait 0.02");
        Assert.Contains("Error: GameManager Receive Message Win", Output);
        Assert.Equal("Menu", Scene);
        Assert.Equal(4, PlayerPrefs.GetInt("unlocklevelsStream"));
        Assert.Equal(0, PlayerPrefs.GetInt("unlocklevels"));
        MenuManager menu = Script<MenuManager>();
        Assert.True(menu.levelSelectArr[1].activeSelf);
        Assert.True(menu.LevelButtonsStream[4].interactable);
        Assert.False(menu.LevelButtonsStream[5].interactable);
        Run("click MenuManager.levelBtns 2", "wait 0.05", "click GameManager.OnNext");
        Assert.Equal(4, PlayerPrefs.GetInt("unlocklevelsStream"));
    }

    [Fact]
    public void Leaving()
    {
        foreach (string leave in new[] { "HomeButton", "OnMenu" })
        {
            Play(1, 3);
            Run("click GameManager." + leave, "wait 0.02");
            Assert.Equal("SplashScene", Scene);
            Run("wait 3.05");
            Assert.Equal("Menu", Scene);
        }
        Assert.Contains("Analytics: Back to Menu From Game Play {}", Output);
        // Leaving stream level 5 through OnMenu also raises the stream counter, here from 4 to 5.
        Play(2, 5, "pref unlocklevelsStream 4", "pref unlocklevels 0", "pref Level 9");
        Run("click GameManager.OnMenu");
        Assert.Equal(5, PlayerPrefs.GetInt("unlocklevelsStream"));
        Assert.Equal(0, PlayerPrefs.GetInt("unlocklevels"));
    }

    [Fact]
    public void Restart()
    {
        GameManager game = Play(1, 3);
        // Restart loads new objects, so the GameManager is looked up again; counter and clock are
        // back at their start values.
        Run("wait 5", "click GameManager.Restart", "wait 0.05");
        game = Script<GameManager>();
        Assert.Equal("GamePlay", Scene);
        Assert.Equal("0 / 3", game.CountText.text);
        Assert.Equal("01 : 09 ", game.TimeText.text);
    }

    [Fact]
    public void RateUs()
    {
        GameManager game = Play(1, 3);
        game.RateUs.SetActive(true);
        // Both answers hide the dialog; only YesrateUs stores Rate 1 and opens the store page.
        Run("click GameManager.NorateUs");
        Assert.False(game.RateUs.activeSelf);
        game.RateUs.SetActive(true);
        Run("click GameManager.YesrateUs");
        Assert.False(game.RateUs.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.real.fishingsimulator.wild.fishing", Output);
    }
}
