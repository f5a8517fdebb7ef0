/*
 * Drives the timed scene chain from Boot through SplashScene to Menu with fixed waits, and checks
 * the single GUI button present shortly after Boot opens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneFlowTests : Host
{
    [Fact]
    public void BootToMenu()
    {
        Program.Open("Boot");
        Run("wait 1.9");
        Assert.Equal("Boot", Scene);
        // Boot still shows at 1.9 s but has switched by 2.02 s.
        Run("wait 0.12");
        Assert.Equal("SplashScene", Scene);
        Run("wait 2.9");
        Assert.Equal("SplashScene", Scene);
        // Splash still shows at 4.92 s total and gives way to Menu by 5.04 s.
        Run("wait 0.12");
        Assert.Equal("Menu", Scene);
        Assert.Equal("0", Script<MenuManager>().CoinsText.text);
    }

    [Fact]
    public void SampleUiButton()
    {
        Program.Open("Boot");
        Run("wait 0.1");
        Assert.Equal("=========", Engine.guiButtons.Single().Value);
        Assert.Equal("(5, 5, 200, 50)", Engine.guiButtons.Single().Key.ToString());
    }
}
