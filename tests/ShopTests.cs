/*
 * Tests the menu store with coin prices, billing-backed packs, browsing of rod skins and the
 * chosen skin reaching the game.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Host
{
    [Fact]
    public void CoinItems()
    {
        Menu("pref Coins 2500", "click StoreManagerHandler.buyDamage 2");
        StoreManagerHandler shop = Script<StoreManagerHandler>();
        // Buying damage level 2 took 1000 of 2500 coins, and the level is saved under the
        // buyDamage pref.
        Assert.Equal(1500, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("buyDamage"));
        Assert.False(shop.Damage2x.GetComponent<Button>().interactable);
        Assert.False(shop.notEnoughCoins.activeSelf);
        // Level 4 costs more than the 1500 left, so the warning shows and the coins stay
        // unchanged.
        Run("click StoreManagerHandler.buyDamage 4");
        Assert.True(shop.notEnoughCoins.activeSelf);
        Assert.Equal(1500, Coins);
        Run("pref Coins 2500", "click StoreManagerHandler.buyHitpoints 2", "click StoreManagerHandler.buyArrows 10");
        // Hitpoints 2 and arrows 10 together took 2000 of the reset 2500.
        Assert.Equal(500, Coins);
    }

    [Fact]
    public void CoinPacksAndModeUnlock()
    {
        // Both purchases go through billing, which leaves them unpaid until a paid answer is set,
        // so coins stay at 100.
        Menu("pref Coins 100", "click StoreManagerHandler.buyCoinPack 1", "click StoreManagerHandler.unlockModes");
        Assert.Equal(100, Coins);
        Assert.Contains("Billing: coins_5000 unpaid", Output);
        Assert.Contains("Billing: unlock_modes unpaid", Output);
        // After the paid answer, coin pack 1 adds 5000 coins to the 100 and sends the Facebook and
        // analytics events.
        BillingStore.AnswerPaid();
        Run("click StoreManagerHandler.buyCoinPack 1");
        Assert.Equal(5100, Coins);
        Assert.Contains("Facebook app event: PurchasedIAP {name: Coin Pack 1}", Output);
        Assert.Contains("Analytics: Coin Pack 1 Purchased {}", Output);
    }

    [Fact]
    public void Browse()
    {
        // The pref is set before the menu loads, so the lock state is read at start.
        Run("pref 4th_text true");
        Menu();
        StoreManagerHandler shop = Script<StoreManagerHandler>();
        Assert.False(shop.Rodtex[0].transform.Find("Skin 1/Lock").gameObject.activeSelf);
        Assert.True(shop.Rodtex[0].transform.Find("Skin 0/Lock").gameObject.activeSelf);
        // Next, next, previous ends on index 1, leaving only rod 1 and its skin panel shown.
        Run("click StoreManagerHandler.nextaction", "click StoreManagerHandler.nextaction", "click StoreManagerHandler.prevAction");
        Assert.True(shop.RodArray[1].activeSelf && shop.Rodtex[1].activeSelf);
        Assert.False(shop.RodArray[0].activeSelf || shop.Rodtex[0].activeSelf || shop.RodArray[2].activeSelf);
        Run("click StoreManagerHandler.rodactive");
        Assert.True(shop.Rod2.activeSelf && !shop.Rod1.activeSelf);
    }

    [Fact]
    public void Skins()
    {
        Menu("pref Coins 2600", "click StoreManagerHandler.buyRodtex 3", "click StoreManagerHandler.buyRodtex 4");
        StoreManagerHandler shop = Script<StoreManagerHandler>();
        // Skins 3 and 4 together took 2500 of 2600, and 3rd_tex holds the last skin bought.
        Assert.Equal(100, Coins);
        Assert.Equal(4, PlayerPrefs.GetInt("3rd_tex"));
        Assert.False(shop.Rodtex[0].transform.Find("Skin 1/Lock").gameObject.activeSelf);
        // Clicking an owned skin again costs nothing and only selects it.
        Run("click StoreManagerHandler.buyRodtex 3");
        Assert.Equal(100, Coins);
        Assert.Equal(3, PlayerPrefs.GetInt("3rd_tex"));
        Assert.False(shop.notEnoughCoins.activeSelf);
        // Skin 5 can't be paid from 100 coins, so no 5th_text pref is stored and the coin label
        // stays at 100.
        Run("click StoreManagerHandler.buyRodtex 5");
        Assert.True(shop.notEnoughCoins.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("5th_text"));
        Assert.Equal("100", shop.Coinstxt.text);
        // Starting mode 1, level 2 checks that the first purchased texture ends up on the game's
        // first material.
        Run("click MenuManager.ModeBtns 1", "click MenuManager.levelBtns 2", "wait 0.05");
        GameManager game = Script<GameManager>();
        Assert.Same(game.purchasestex[0], game.mainTexture[0].mainTexture);
    }
}
