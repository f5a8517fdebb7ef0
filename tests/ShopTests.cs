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
        Assert.Equal(1500, Coins);
        Assert.Equal(2, PlayerPrefs.GetInt("buyDamage"));
        Assert.False(shop.Damage2x.GetComponent<Button>().interactable);
        Assert.False(shop.notEnoughCoins.activeSelf);
        Run("click StoreManagerHandler.buyDamage 4");
        Assert.True(shop.notEnoughCoins.activeSelf);
        Assert.Equal(1500, Coins);
    }

    [Fact]
    public void CoinPacksAndModeUnlock()
    {
        Menu("pref Coins 100", "click StoreManagerHandler.buyCoinPack 1", "click StoreManagerHandler.unlockModes");
        Assert.Equal(100, Coins);
        Assert.Contains("Billing: coins_5000 unpaid", Output);
        Assert.Contains("Billing: unlock_modes unpaid", Output);
        BillingStore.AnswerPaid();
        Run("click StoreManagerHandler.buyCoinPack 1");
        Assert.Equal(5100, Coins);
        Assert.Contains("Facebook app event: PurchasedIAP {name: Coin Pack 1}", Output);
        Assert.Contains("Analytics: Coin Pack 1 Purchased {}", Output);
    }
}
