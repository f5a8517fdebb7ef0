/*
 * Opens the UIControllerExample8 scene, clicks Show, and checks that the popup is active, no
 * Square exists, and the popup has two children.
 */
using JalbeTix.UIControllerExamples.CSS;
using JalbeTix.UIControllerExamples.Popup;
using UnityEngine;
using Xunit;

public class UIControllerTests : Host
{
    [Fact]
    public void UIControllerExample()
    {
        Program.Open("UIControllerExample8");
        UIControllerExample8 popup = Script<UIControllerExample8>();
        Run("click UIControllerExample8.Show");
        Assert.True(popup.gameObject.activeSelf);
        Assert.Null(Script<Square>());
        Assert.Equal(2, popup.transform.childCount);
    }
}
