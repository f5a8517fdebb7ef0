using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// One product of the store, as set in the scene.
/// </summary>
[System.Serializable]
public class InAppProduct
{
    public string inAppID;
}

/// <summary>
/// Kept across scenes: buys store products and raises PurchaseSucessFull when one is paid.
/// </summary>
public class InAppPurchaseManager : MonoBehaviour
{
    public static InAppPurchaseManager inAppManager;

    public static event System.Action PurchaseSucessFull;

    public InAppProduct[] currentInApps;

    string buyingId;

    void Awake()
    {
        if (inAppManager == null)
        {
            inAppManager = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void BuyProduct(string id)
    {
        buyingId = id;
        if (BillingStore.Purchase(id) && PurchaseSucessFull != null)
        {
            PurchaseSucessFull();
        }
    }

    public string getBuyingId()
    {
        return buyingId;
    }
}
