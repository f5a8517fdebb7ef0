/*
 * Keeps one shop object alive across scene loads: costs come from productCost by product index,
 * and coins live in the "Coins" preference, 0 when unset.
 */
using UnityEngine;

/// <summary>
/// Kept across scenes: the shop's product costs and the player's coins ("Coins").
/// </summary>
public class StoreScriptHandler : MonoBehaviour
{
    public static StoreScriptHandler storeScript;

    public int[] productCost;

    void Awake()
    {
        if (storeScript == null)
        {
            storeScript = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public int returnCostOfProduct(int product)
    {
        return productCost[product];
    }

    public int getTotalEarnedCoins()
    {
        return PlayerPrefs.GetInt("Coins");
    }

    public void setTotalEarnedCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", coins);
    }

    public bool buyCurrentProduct(int product)
    {
        // Only checks that coins cover the cost; nothing is spent.
        return getTotalEarnedCoins() >= returnCostOfProduct(product);
    }
}
