// Stand-in for the Unity Ads service: ads are ready once it is initialised, and every ad shown
// is written to the console and reported finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Console.WriteLine("Ads initialised: " + gameId);
        }

        public static bool IsReady(string placementId = null)
        {
            return initialized;
        }

        public static void Show(string placementId = null, ShowOptions showOptions = null)
        {
            Console.WriteLine("Ad shown: " + (placementId ?? "default"));
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(ShowResult.Finished);
            }
        }
    }
}
