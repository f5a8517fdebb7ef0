/*
 * Keeps one ads and analytics object alive across scene loads and passes calls on to Unity Ads,
 * Facebook and Unity Analytics. The first instance to wake becomes adsManager and initialises ads
 * with gameId. A rewarded ad reports back through HandleShowResult, which raises
 * rewardedCompleted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using Facebook.Unity;

/// <summary>
/// Kept across scenes: shows interstitial and rewarded ads, and records Facebook and Unity events.
/// </summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager adsManager;

    public static event System.Action rewardedCompleted;

    public string gameId;

    void Awake()
    {
        // Later copies, such as one from loading Boot again, are not destroyed but neither take
        // over nor initialise ads.
        if (adsManager == null)
        {
            adsManager = this;
            DontDestroyOnLoad(gameObject);
            Advertisement.Initialize(gameId);
        }
    }

    public void showAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }

    public void showUnityRewardedAd()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        // Only a Finished result with at least one subscriber raises the event.
        if (result == ShowResult.Finished && rewardedCompleted != null)
        {
            rewardedCompleted();
        }
    }

    public void Invite()
    {
        FB.AppRequest("Come and fish with me!");
    }

    public void recordFBLogs(string eventName, string name)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add("name", name);
        FB.LogAppEvent(eventName, parameters);
    }

    public void recordUnityLogs(string name)
    {
        Analytics.CustomEvent(name);
    }
}
