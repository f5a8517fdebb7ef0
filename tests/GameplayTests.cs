using UnityEngine;
using Xunit;

public class GameplayTests : Host
{
    [Fact]
    public void ExtraTime()
    {
        GameManager game = Play(1, 2);
        Run("wait 40.1");
        Assert.True(game.RewardedPopup.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Run("click GameManager.RewardedVideo", "wait 0.05");
        Assert.Contains("Ad shown: rewardedVideo", Output);
        Assert.False(game.RewardedPopup.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("00 : 39 ", game.TimeText.text);
        Run("wait 10");
        Assert.Equal("GamePlay", Scene);
        Assert.Equal("00 : 29 ", game.TimeText.text);
    }
}
