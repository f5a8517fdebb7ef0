// Stand-in for the Facebook SDK: app events and app requests are written to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public static class AppEventName
    {
        public const string PurchasedIAP = "PurchasedIAP";
    }

    public static class FB
    {
        public static void LogAppEvent(string logEvent, Dictionary<string, object> parameters)
        {
            Console.WriteLine("Facebook app event: " + logEvent + " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}");
        }

        public static void AppRequest(string message)
        {
            Console.WriteLine("Facebook app request: " + message);
        }
    }
}
