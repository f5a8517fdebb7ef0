/*
 * Boots to the menu through Host's Menu helper, with pref commands before the clicks seeding saved
 * preferences, and checks how MenuManager's buttons change panels, button interactability,
 * preferences, audio pause and console lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
    [Fact]
    public void MenuOpens()
    {
        MenuManager menu = Menu();
        Assert.False(AudioListener.pause);
        // By default the test expects the SoundOn sprite on the Setting child named Off; with
        // SOUND 0 it expects SoundOff on the child named On.
        Assert.Same(menu.SoundOn, menu.Setting.transform.Find("Off").GetComponent<Image>().sprite);
        Assert.True(menu.RemoveAds.activeSelf);

        Engine.Reset();
        // Next true with Mode 2 opens the menu on mode 2's level page with MenuButtons hidden and
        // resets Next to "false"; unlocklevelsStream 1 leaves stream button 2 locked, as in Modes,
        // where a counter of 3 unlocks button 3 but not 4.
        Run("pref Coins 1234", "pref SOUND 0", "pref RemoveAds 1", "pref Next true", "pref Mode 2", "pref unlocklevelsStream 1");
        menu = Menu();
        Assert.Equal("1234", menu.CoinsText.text);
        Assert.True(AudioListener.pause);
        Assert.Same(menu.SoundOff, menu.Setting.transform.Find("On").GetComponent<Image>().sprite);
        Assert.False(menu.RemoveAds.activeSelf);
        Assert.True(menu.levelSelectArr[1].activeSelf);
        Assert.False(menu.MenuButtons.activeSelf);
        Assert.False(menu.LevelButtonsStream[2].interactable);
        Assert.Equal("false", PlayerPrefs.GetString("Next"));
    }

    [Fact]
    public void Rods()
    {
        MenuManager menu = Menu("pref Coins 12000", "click MenuManager.Play");
        Assert.True(menu.RodeSelection.activeSelf && menu.arrObjs[0].activeSelf);
        Run("click MenuManager.nextaction");
        Assert.True(menu.arrObjs[1].activeSelf && !menu.arrObjs[0].activeSelf);
        Assert.True(menu.Price[0].activeSelf && menu.Buy.activeSelf && !menu.GunPlay.activeSelf);
        // With 12000 coins the rod at arrObjs[1] costs 5000, leaving 7000 and saving Rod2 as
        // "two"; the next rod takes the other 7000, and at 0 coins the third buy changes nothing,
        // leaving Rod4 empty.
        Run("click MenuManager.Buyitem");
        Assert.Equal(7000, Coins);
        Assert.Equal("two", PlayerPrefs.GetString("Rod2"));
        Assert.True(menu.GunPlay.activeSelf && !menu.Buy.activeSelf);
        Run("click MenuManager.nextaction", "click MenuManager.Buyitem");
        Assert.Equal(0, Coins);
        Run("click MenuManager.nextaction", "click MenuManager.Buyitem");
        Assert.Equal(0, Coins);
        Assert.Equal("", PlayerPrefs.GetString("Rod4"));
        Assert.True(menu.Price[2].activeSelf && menu.Buy.activeSelf);
        Assert.Equal("0", menu.CoinsText.text);
        Run("click MenuManager.prevAction", "click MenuManager.prevAction");
        Assert.True(menu.GunPlay.activeSelf && menu.arrObjs[1].activeSelf);
        // RodNext saves the shown rod's index, 1 here, and opens ModeSelection; after going back
        // and reopening, the test expects 0.
        Run("click MenuManager.RodNext");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectRod"));
        Assert.True(menu.ModeSelection.activeSelf && !menu.RodeSelection.activeSelf);
        Run("click MenuManager.BackButtonMode", "click MenuManager.Play", "click MenuManager.RodNext");
        Assert.Equal(0, PlayerPrefs.GetInt("SelectRod"));
    }

    [Fact]
    public void Modes()
    {
        // unlocklevels 3 leaves normal button 4 locked; Nextbuttonpress 3 shows only
        // levelimage[2], one below its argument, and mode 6 goes straight to GamePlay without a
        // level page.
        MenuManager menu = Menu("pref unlocklevels 3", "click MenuManager.ModeBtns 1");
        Assert.Equal(1, PlayerPrefs.GetInt("Mode"));
        Assert.True(menu.levelimage[0].activeSelf && menu.levelSelectArr[0].activeSelf);
        Assert.True(menu.LevelButtons[3].interactable);
        Assert.False(menu.LevelButtons[4].interactable);
        Assert.True(menu.unlocklevel[0].activeSelf);
        Run("click MenuManager.Nextbuttonpress 3");
        Assert.Equal(new[] { false, false, true, false, false, false }, menu.levelimage.Select(i => i.activeSelf));
        Run("click MenuManager.ModeBtns 6", "wait 0.02");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void LevelLocksAndUnlockAll()
    {
        // A forest counter of 20 unlocks every forest button. For normal mode, raising
        // unlocklevels to 20 between two ModeBtns clicks still leaves button 1 locked; only the
        // Normal pref unlocks all and hides unlocklevel[0].
        MenuManager menu = Menu("pref unlocklevelsForest 20", "click MenuManager.ModeBtns 5");
        Assert.True(menu.LevelButtonsForest.All(b => b.interactable));
        Assert.False(menu.unlocklevel[4].activeSelf);
        Run("pref unlocklevels 0", "click MenuManager.ModeBtns 1", "pref unlocklevels 20", "click MenuManager.ModeBtns 1");
        Assert.False(menu.LevelButtons[1].interactable);
        Assert.True(menu.unlocklevel[0].activeSelf);
        Run("pref Normal true", "click MenuManager.ModeBtns 1");
        Assert.True(menu.LevelButtons.All(b => b.interactable));
        Assert.False(menu.unlocklevel[0].activeSelf);
    }

    [Fact]
    public void LevelPages()
    {
        // Two Nextlevl clicks show levelArray page 2 and four leave page 3 on; Prevlevl5 three
        // times then Nextlevl5 leave page 1 of levelArray5.
        MenuManager menu = Menu("click MenuManager.Nextlevl", "click MenuManager.Nextlevl");
        Assert.Equal(new[] { false, false, true, false }, menu.levelArray.Select(p => p.activeSelf));
        Run("click MenuManager.Nextlevl", "click MenuManager.Nextlevl");
        Assert.True(menu.levelArray[3].activeSelf);
        Run("click MenuManager.Prevlevl3");
        Assert.Equal(new[] { false, false, true, false }, menu.levelArray3.Select(p => p.activeSelf));
        Run("click MenuManager.Prevlevl5", "click MenuManager.Prevlevl5", "click MenuManager.Prevlevl5", "click MenuManager.Nextlevl5");
        Assert.Equal(new[] { false, true, false, false }, menu.levelArray5.Select(p => p.activeSelf));
    }

    [Fact]
    public void LevelChoice()
    {
        // Choosing boat level 7 saves LevelBoat 7, shows the loading panel with the bar at 0.9 and
        // loads GamePlay within 0.02 s.
        MenuManager menu = Menu("click MenuManager.ModeBtns 3", "click MenuManager.levelBtns 7");
        Assert.Equal(7, PlayerPrefs.GetInt("LevelBoat"));
        Assert.True(menu.Loading.activeSelf && !menu.levelSelectArr[2].activeSelf);
        Assert.Equal(0.9f, menu.loadingBar.fillAmount);
        Run("wait 0.02");
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void Settings()
    {
        // Each SoundButtonClick flips SOUND between 0 and 1, pausing audio and showing SoundOff on
        // the On image while off.
        MenuManager menu = Menu("click MenuManager.SettingButton", "click MenuManager.SoundButtonClick");
        Image on = menu.Setting.transform.Find("On").GetComponent<Image>();
        Assert.True(menu.Setting.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
        Assert.True(AudioListener.pause);
        Assert.Same(menu.SoundOff, on.sprite);
        Run("click MenuManager.SoundButtonClick");
        Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
        Assert.False(AudioListener.pause);
        Assert.Same(menu.SoundOn, on.sprite);
        Run("click MenuManager.BackBtn");
        Assert.False(menu.Setting.activeSelf);
    }

    [Fact]
    public void BackButtons()
    {
        MenuManager menu = Menu();
        // Each back button, pressed from mode 2's level page, returns to MenuButtons with the
        // level page, mode selection and Rod_3d hidden and Mode reset to 0.
        foreach (string back in new[] { "BackButtonlevels", "BackButtonRod", "BackButtonMode" })
        {
            Run("click MenuManager.Play", "click MenuManager.RodNext", "click MenuManager.ModeBtns 2", "click MenuManager." + back);
            Assert.True(menu.MenuButtons.activeSelf);
            Assert.False(menu.levelSelectArr[1].activeSelf || menu.ModeSelection.activeSelf || menu.Rod_3d.activeSelf);
            Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
        }
        Assert.True(GameConstants.IsDefault && GameConstants.IsRodBack && GameConstants.IsMode);
    }

    [Fact]
    public void Achievements()
    {
        // Preferences named 1 and 15 unlock achieve_image[0] and [14], so achievement n sits at
        // index n - 1 and the other 13 stay locked.
        MenuManager menu = Menu("pref 1 true", "pref 15 true", "click MenuManager.Achieve");
        Assert.Equal(new[] { 0, 14 }, Enumerable.Range(0, 15).Where(i => menu.achieve_image[i].GetComponent<Button>().interactable));
    }

    [Fact]
    public void Leaderboard()
    {
        Menu("click MenuManager.showLeaderBoard");
        Assert.Contains("Leaderboard shown", Output);
    }

    [Fact]
    public void Invite()
    {
        Menu("click MenuManager.InvitUser");
        Assert.Contains("Facebook app request", Output);
    }

    [Fact]
    public void RodByRewardedVideo()
    {
        // A rewarded video unlocks the shown rod under a Gun key, Gun2 here, not the Rod key a
        // purchase writes; with the network off Gun3 stays empty and Buy stays shown.
        MenuManager menu = Menu("click MenuManager.Play", "click MenuManager.nextaction", "click MenuManager.RewardedVideo");
        Assert.Equal("two", PlayerPrefs.GetString("Gun2"));
        Assert.True(menu.GunPlay.activeSelf && !menu.Buy.activeSelf);
        Run("click MenuManager.nextaction", "net off", "click MenuManager.RewardedVideo");
        Assert.Equal("", PlayerPrefs.GetString("Gun3"));
        Assert.True(menu.Buy.activeSelf && !menu.GunPlay.activeSelf);
    }

    [Fact]
    public void Links()
    {
        // Six menu links and five game links must give 11 lines starting with "OpenURL: http", one
        // per click.
        Menu(Enumerable.Range(1, 6).Select(i => "click MenuManager.OpenLink " + i).ToArray());
        Play(1, 2);
        Run(Enumerable.Range(1, 5).Select(i => "click GameManager.OpenLink " + i).ToArray());
        Assert.Equal(11, Output.Split('\n').Where(l => l.StartsWith("OpenURL: http")).Count());
    }

    [Fact]
    public void Quit()
    {
        // Escape in the menu sets Engine.quit and resets the Mode and Count preferences to 0.
        Menu("pref Mode 3", "pref Count 2", "key Escape");
        Assert.True(Engine.quit);
        Assert.Equal(0, PlayerPrefs.GetInt("Mode"));
        Assert.Equal(0, PlayerPrefs.GetInt("Count"));
    }
}
