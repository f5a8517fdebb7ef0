// Stand-in for the Unity Analytics service: each custom event and its parameters go to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName)
        {
            CustomEvent(customEventName, new Dictionary<string, object>());
        }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics: " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + p.Value)) + "}");
        }
    }
}
