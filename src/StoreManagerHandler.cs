/*
 * Drives the shop screen. Awake registers the first instance in the static field, hides lock
 * overlays on rod textures whose "Nth_text" PlayerPrefs flag is "true", and writes the coin
 * balance to Coinstxt. Damage, hitpoint and arrow buttons go through
 * StoreScriptHandler.storeScript and disable the bought button when it reports success. Rod
 * texture buttons instead read and debit the "Coins" PlayerPrefs key directly and record ownership
 * in string flags. Coin packs and the mode unlock start an in-app purchase, and coins are credited
 * only later in the PurchaseSucessFull handler, which is subscribed while this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using Facebook.Unity;

/// <summary>
/// StoreManagerHandler handles the all UIHandlings of Shop/Store desk
/// </summary>
public class StoreManagerHandler : MonoBehaviour
{

	/// <summary>
	/// Activated by every purchase method whenever a buy attempt is refused.
	/// </summary>
	public GameObject notEnoughCoins;
	/// <summary>
	/// Each of these buttons needs a Button component and at least three children, because a
	/// successful purchase disables the button and hides child index 2.
	/// </summary>
	public GameObject Damage2x;
	public GameObject Damage4x;
	public GameObject Health2x;
	public GameObject Health4x;
	public GameObject Arrows10;
	public GameObject Arrows15;
	public GameObject Arrows20;
	
	/// <summary>
	/// Only touched by rodactive, which hides Rod1 and shows Rod2.
	/// </summary>
	public GameObject Rod1;
	public GameObject Rod2;
	/// <summary>
	/// Set to the first instance that runs Awake; later instances leave it pointing at the first.
	/// </summary>
	public static StoreManagerHandler storeScriptHandler;
	/// <summary>
	/// Index of the rod page currently shown, kept in 0 to RodArray.Length - 1 by nextaction and
	/// prevAction, starting at 0.
	/// </summary>
	int tempCount;
	/// <summary>
	/// RodArray and Rodtex are indexed together by displayItems, so Rodtex must have at least as
	/// many entries as RodArray.
	/// </summary>
	public GameObject[] RodArray;
	/// <summary>
	/// Awake and buyRodtex use entries 0 to 3, each needing two children whose own first child is
	/// the lock overlay that gets hidden once that texture is owned.
	/// </summary>
	public GameObject[] Rodtex;
	public GameObject[] BuyedRodArray;

	public Text Coinstxt;
	int levelcount;

	void Awake ()
	{
		// Only the first instance is stored, so a second store screen does not replace the
		// reference others already hold.
		if (storeScriptHandler == null) {
			storeScriptHandler = this;
		}
		// GetString returns an empty string for a missing key, so a texture never bought stays
		// locked. The key number n maps to Rodtex[(n - 3) / 2], child 0 for odd n and child 1 for
		// even n; for example "7th_text" gives (7 - 3) / 2 = 2, child 0.
		if (PlayerPrefs.GetString ("3rd_text") == "true") {
			print ("buyed1");
			Rodtex [0].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);

		}
		if (PlayerPrefs.GetString ("4th_text") == "true") {
			print ("buyed2");
			Rodtex [0].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);

		}
		if (PlayerPrefs.GetString ("5th_text") == "true") {
			Rodtex [1].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);

		}
		if (PlayerPrefs.GetString ("6th_text") == "true") {
			Rodtex [1].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);

		}
		if (PlayerPrefs.GetString ("7th_text") == "true") {
			Rodtex [2].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);

		}
		if (PlayerPrefs.GetString ("8th_text") == "true") {
			Rodtex [2].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);

		}
		if (PlayerPrefs.GetString ("9th_text") == "true") {
			Rodtex [3].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);

		}
		if (PlayerPrefs.GetString ("10th_text") == "true") {
			Rodtex [3].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);

		}

		// GetInt returns 0 when "Coins" has never been saved, so a new player sees 0.
		Coinstxt.text = "" + PlayerPrefs.GetInt ("Coins");
	}

	void OnEnable ()
	{
		
		// Paired with the unsubscribe in OnDisable so the static event stops calling this handler
		// once the object is disabled; subscribing twice without it would credit each coin pack
		// twice.
		InAppPurchaseManager.PurchaseSucessFull += InAppPurchaseManager_PurchaseSucessFull;
	}

	void OnDisable ()
	{
		
		InAppPurchaseManager.PurchaseSucessFull -= InAppPurchaseManager_PurchaseSucessFull;
	}
		
	/// <summary>
	/// buyDamage method is Fired when player want to buy Damage(From Shop)
	/// </summary>
	/// <param name="temp">Temp.</param>
	public void buyDamage (int temp)
	{
		

		// Only 2 and 4 are handled; any other value does nothing. Value 2 uses product 3 and value
		// 4 uses product 4 of the store script.
		if (temp == 2) {
			if (StoreScriptHandler.storeScript.buyCurrentProduct (3)) {
				PlayerPrefs.SetInt ("buyDamage", 2);
				// The new total is the earned total minus that product's cost; for example a total
				// of 5000 with a cost of 1200 stores 3800.
				int lvlCost = StoreScriptHandler.storeScript.getTotalEarnedCoins () - StoreScriptHandler.storeScript.returnCostOfProduct (3);
				StoreScriptHandler.storeScript.setTotalEarnedCoins (lvlCost);
				Damage2x.GetComponent<Button> ().interactable = false;
				// Child index 2 of the button is hidden after a successful buy, along with the
				// button itself being made non-interactable.
				Damage2x.transform.GetChild (2).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);
			}

		} else if (temp == 4) {
			if (StoreScriptHandler.storeScript.buyCurrentProduct (4)) {
				PlayerPrefs.SetInt ("buyDamage", 4);
				int lvlCost = StoreScriptHandler.storeScript.getTotalEarnedCoins () - StoreScriptHandler.storeScript.returnCostOfProduct (4);
				StoreScriptHandler.storeScript.setTotalEarnedCoins (lvlCost);
				Damage4x.GetComponent<Button> ().interactable = false;
				Damage4x.transform.GetChild (2).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);
			}

		}

		

	}





	public void nextaction ()
	{
		// Stops at the last index; with four rods tempCount never goes past 3, and displayItems
		// only runs when the index actually moves.
		if (tempCount < RodArray.Length - 1) {
			tempCount++;

			displayItems ();
		}
	}

	public void prevAction ()
	{
		// Stops at 0, so pressing back on the first rod does nothing.
		if (tempCount > 0) {
			tempCount--;

			displayItems ();
		}
	}

	public void rodactive ()
	{
		Rod1.SetActive (false);
		Rod2.SetActive (true);
	}

	/// <summary>
	/// displayItems Handles Enable/Disables BG's of Rod
	/// </summary>
	void displayItems ()
	{
		// Activates the entry at tempCount in both RodArray and Rodtex and deactivates every other
		// entry, so exactly one rod and its textures are visible.
		for (int i = 0; i < RodArray.Length; i++) {
			if (i == tempCount) {
				
				RodArray [i].SetActive (true);
				Rodtex [i].SetActive (true);
			} else {
				RodArray [i].SetActive (false);
				Rodtex [i].SetActive (false);
				
			}
		}


	}

	/// <summary>
	/// buyRodtex method is Fired when player want to buy Rod(From Shop)
	/// </summary>
	/// <param name="temp">Temp.</param>
	public void buyRodtex (int temp)
	{

		// Each temp from 3 to 10 has an ownership flag "Nth_tex_buy" and a display flag "Nth_text"
		// read by Awake. Odd temps cost 1000 coins and even temps cost 1500. Any other value
		// changes nothing except the coin text refresh at the end.
		if (temp == 3) {
			
			// Charges only when the balance covers the price and the texture is not already owned,
			// so a second press on an owned texture costs nothing.
			if (PlayerPrefs.GetInt ("Coins") >= 1000 && PlayerPrefs.GetString ("3rd_tex_buy") != "true") {
				print ("buytex1");
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1000);
				PlayerPrefs.SetString ("3rd_text", "true");
				PlayerPrefs.SetString ("3rd_tex_buy", "true");
				Rodtex [0].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			// Runs after the purchase check so a texture bought in this same call also falls into
			// the selection branch. For example, with 1200 coins, temp 3 leaves 200 coins and
			// stores "3rd_tex" = 3, while temp 4 fails the price check and shows notEnoughCoins.
			if (PlayerPrefs.GetString ("3rd_tex_buy") == "true") {
				PlayerPrefs.SetString ("3rd_text", "true");
				PlayerPrefs.SetInt ("3rd_tex", 3);
				print ("Afterbuytex1" + PlayerPrefs.GetInt ("3rd_tex"));
				Rodtex [0].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);
				
			}

		}
		if (temp == 4) {
			if (PlayerPrefs.GetInt ("Coins") >= 1500 && PlayerPrefs.GetString ("4th_tex_buy") != "true") {
				print ("buytex2");
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1500);
				PlayerPrefs.SetString ("4th_text", "true");
				PlayerPrefs.SetString ("4th_tex_buy", "true");
				Rodtex [0].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetString ("4th_tex_buy") == "true") {
				print ("Afterbuytex2");
				PlayerPrefs.SetString ("4th_text", "true");
				// Temps 3 and 4 share "3rd_tex", storing 3 or 4 to mark which of the first rod's
				// two textures is selected; the later pairs do the same with "5th_tex", "7th_tex"
				// and "9th_tex".
				PlayerPrefs.SetInt ("3rd_tex", 4);
				Rodtex [0].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);

			}

		}
		if (temp == 5) {
			if (PlayerPrefs.GetInt ("Coins") >= 1000 && PlayerPrefs.GetString ("5th_tex_buy") != "true") {
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1000);
				PlayerPrefs.SetString ("5th_text", "true");
				PlayerPrefs.SetString ("5th_tex_buy", "true");
				Rodtex [1].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetString ("5th_tex_buy") == "true") {
				PlayerPrefs.SetInt ("5th_tex", 3);
				PlayerPrefs.SetString ("5th_text", "true");
				Rodtex [1].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);


			} else {
				notEnoughCoins.SetActive (true);
				
			}



		}
		if (temp == 6) {
			if (PlayerPrefs.GetInt ("Coins") >= 1500 && PlayerPrefs.GetString ("6th_tex_buy") != "true") {
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1500);
				PlayerPrefs.SetString ("6th_text", "true");
				PlayerPrefs.SetString ("6th_tex_buy", "true");
				Rodtex [1].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetString ("6th_tex_buy") == "true") {
				PlayerPrefs.SetInt ("5th_tex", 4);
				PlayerPrefs.SetString ("6th_text", "true");
				Rodtex [1].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);
				
			}

		}
		if (temp == 7) {
			if (PlayerPrefs.GetInt ("Coins") >= 1000 && PlayerPrefs.GetString ("7th_tex_buy") != "true") {
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1000);
				PlayerPrefs.SetString ("7th_text", "true");
				PlayerPrefs.SetString ("7th_tex_buy", "true");
				Rodtex [2].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetString ("7th_tex_buy") == "true") {
				PlayerPrefs.SetInt ("7th_tex", 3);
				PlayerPrefs.SetString ("7th_text", "true");
				Rodtex [2].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);
				
			}

		}
		if (temp == 8) {
			if (PlayerPrefs.GetInt ("Coins") >= 1500 && PlayerPrefs.GetString ("8th_tex_buy") != "true") {
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1500);
				PlayerPrefs.SetString ("8th_text", "true");
				PlayerPrefs.SetString ("8th_tex_buy", "true");
				Rodtex [2].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetString ("8th_tex_buy") == "true") {
				PlayerPrefs.SetInt ("7th_tex", 4);
				PlayerPrefs.SetString ("8th_text", "true");
				Rodtex [2].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);
				
			}
		}
		if (temp == 9) {
			if (PlayerPrefs.GetInt ("Coins") >= 1000 && PlayerPrefs.GetString ("9th_tex_buy") != "true") {
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1000);
				PlayerPrefs.SetString ("9th_text", "true");
				PlayerPrefs.SetString ("9th_tex_buy", "true");
				Rodtex [3].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetString ("9th_tex_buy") == "true") {
				PlayerPrefs.SetInt ("9th_tex", 3);
				PlayerPrefs.SetString ("9th_text", "true");
				Rodtex [3].transform.GetChild (0).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);
				
			}

		}
		if (temp == 10) {
			if (PlayerPrefs.GetInt ("Coins") >= 1500 && PlayerPrefs.GetString ("10th_tex_buy") != "true") {
				PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - 1500);
				PlayerPrefs.SetString ("10th_text", "true");
				PlayerPrefs.SetString ("10th_tex_buy", "true");
				Rodtex [3].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			}
			if (PlayerPrefs.GetString ("10th_tex_buy") == "true") {
				PlayerPrefs.SetInt ("9th_tex", 4);
				PlayerPrefs.SetString ("10th_text", "true");
				Rodtex [3].transform.GetChild (1).gameObject.transform.GetChild (0).gameObject.SetActive (false);
			} else {
				notEnoughCoins.SetActive (true);
				
			}

		}

		// Refreshes the balance after every call, whether or not coins were spent.
		Coinstxt.text = "" + PlayerPrefs.GetInt ("Coins");
	}	

	/// <summary>
	/// buyHitpoints method is Fired when player want to buy Hitpoints(From Shop)
	/// </summary>
	/// <param name="temp">Temp.</param>
	public void buyHitpoints (int temp)
	{

		// Value 2 uses product 5 and value 4 uses product 6, and the chosen multiplier is saved
		// under "buyHitpoints"; other values do nothing.
		if (temp == 2) {
			if (StoreScriptHandler.storeScript.buyCurrentProduct (5)) {
				PlayerPrefs.SetInt ("buyHitpoints", 2);
				int lvlCost = StoreScriptHandler.storeScript.getTotalEarnedCoins () - StoreScriptHandler.storeScript.returnCostOfProduct (5);
				StoreScriptHandler.storeScript.setTotalEarnedCoins (lvlCost);
				Health2x.GetComponent<Button> ().interactable = false;
				Health2x.transform.GetChild (2).gameObject.SetActive (false);

			} else {
				notEnoughCoins.SetActive (true);
				
			}

		} else if (temp == 4) {
			if (StoreScriptHandler.storeScript.buyCurrentProduct (6)) {
				PlayerPrefs.SetInt ("buyHitpoints", 4);
				int lvlCost = StoreScriptHandler.storeScript.getTotalEarnedCoins () - StoreScriptHandler.storeScript.returnCostOfProduct (6);
				StoreScriptHandler.storeScript.setTotalEarnedCoins (lvlCost);
				Health4x.GetComponent<Button> ().interactable = false;
				Health4x.transform.GetChild (2).gameObject.SetActive (false);

			} else {
				notEnoughCoins.SetActive (true);
				
			}

		}

		

	}

	/// <summary>
	/// buyArrows method is Fired when player want to buy Arrows(From Shop)
	/// </summary>
	/// <param name="temp">Temp.</param>
	public void buyArrows (int temp)
	{
		// The arrow count 10, 15 or 20 uses product 7, 8 or 9 respectively and is saved under
		// "arrows"; other values do nothing.
		if (temp == 10) {
			if (StoreScriptHandler.storeScript.buyCurrentProduct (7)) {
				PlayerPrefs.SetInt ("arrows", 10);
				int lvlCost = StoreScriptHandler.storeScript.getTotalEarnedCoins () - StoreScriptHandler.storeScript.returnCostOfProduct (7);
				StoreScriptHandler.storeScript.setTotalEarnedCoins (lvlCost);
				Arrows10.GetComponent<Button> ().interactable = false;
				Arrows10.transform.GetChild (2).gameObject.SetActive (false);

			} else {
				notEnoughCoins.SetActive (true);
				
			}

		} else if (temp == 15) {
			if (StoreScriptHandler.storeScript.buyCurrentProduct (8)) {
				PlayerPrefs.SetInt ("arrows", 15);
				int lvlCost = StoreScriptHandler.storeScript.getTotalEarnedCoins () - StoreScriptHandler.storeScript.returnCostOfProduct (8);
				StoreScriptHandler.storeScript.setTotalEarnedCoins (lvlCost);
				Arrows15.GetComponent<Button> ().interactable = false;
				Arrows15.transform.GetChild (2).gameObject.SetActive (false);

			} else {
				notEnoughCoins.SetActive (true);
				
			}

		} else if (temp == 20) {
			if (StoreScriptHandler.storeScript.buyCurrentProduct (9)) {
				PlayerPrefs.SetInt ("arrows", 20);
				int lvlCost = StoreScriptHandler.storeScript.getTotalEarnedCoins () - StoreScriptHandler.storeScript.returnCostOfProduct (9);
				StoreScriptHandler.storeScript.setTotalEarnedCoins (lvlCost);
				Arrows20.GetComponent<Button> ().interactable = false;
				Arrows20.transform.GetChild (2).gameObject.SetActive (false);

			} else {
				notEnoughCoins.SetActive (true);
				
			}

		}
	
	}

	/// <summary>
	/// buyCoinPack used to buy Coins
	/// </summary>
	/// <param name="temp">Temp.</param>
	public void buyCoinPack (int temp)
	{
		// Packs 1 to 3 start purchases for currentInApps entries 6 to 8. No coins are added here,
		// only in InAppPurchaseManager_PurchaseSucessFull after the store reports success.
		if (temp == 1) {
			InAppPurchaseManager.inAppManager.BuyProduct (InAppPurchaseManager.inAppManager.currentInApps [6].inAppID);
		} else if (temp == 2) {
			InAppPurchaseManager.inAppManager.BuyProduct (InAppPurchaseManager.inAppManager.currentInApps [7].inAppID);
		} else if (temp == 3) {
			InAppPurchaseManager.inAppManager.BuyProduct (InAppPurchaseManager.inAppManager.currentInApps [8].inAppID);
		}
	}

	/// <summary>
	/// unlockModes used to Buy unlockModes
	/// </summary>
	public void unlockModes ()
	{
		// Starts the purchase for currentInApps entry 5, which
		// InAppPurchaseManager_PurchaseSucessFull does not check, since it only compares entries 6
		// to 8.
		InAppPurchaseManager.inAppManager.BuyProduct (InAppPurchaseManager.inAppManager.currentInApps [5].inAppID);
	}

	/// <summary>
	/// InAppPurchaseManager_s the purchase sucess full.(To Handle Purchases IAP)
	/// </summary>
	void InAppPurchaseManager_PurchaseSucessFull ()
	{
		// The ID returned by getBuyingId is compared against each pack: entry 6 adds 5000 coins,
		// entry 7 adds 10000 and entry 8 adds 15000. Each match also records a Facebook
		// PurchasedIAP app event and a Unity log through AdsManager.
		if (InAppPurchaseManager.inAppManager.currentInApps [6].inAppID.Equals (InAppPurchaseManager.inAppManager.getBuyingId ())) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 5000);
			AdsManager.adsManager.recordFBLogs (AppEventName.PurchasedIAP, "Coin Pack 1");
			AdsManager.adsManager.recordUnityLogs ("Coin Pack 1 Purchased");
		}
		if (InAppPurchaseManager.inAppManager.currentInApps [7].inAppID.Equals (InAppPurchaseManager.inAppManager.getBuyingId ())) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 10000);
			AdsManager.adsManager.recordFBLogs (AppEventName.PurchasedIAP, "Coin Pack 2");
			AdsManager.adsManager.recordUnityLogs ("Coin Pack 2 Purchased");
		}
		if (InAppPurchaseManager.inAppManager.currentInApps [8].inAppID.Equals (InAppPurchaseManager.inAppManager.getBuyingId ())) {
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 15000);
			AdsManager.adsManager.recordFBLogs (AppEventName.PurchasedIAP, "Coin Pack 3");
			AdsManager.adsManager.recordUnityLogs ("Coin Pack 3 Purchased");
		}
	}

}
