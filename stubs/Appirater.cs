// Stand-in for the Appirater rating plug-in (the iOS rate prompt): records and logs each call;
// no native prompt is shown.
using System.Collections.Generic;

namespace Appirater
{
    public static class Appirater
    {
        /// <summary>Every Init call's app id, in order.</summary>
        public static readonly List<string> calls = new List<string>();

        public static void Init(string appId, int daysUntilPrompt, int usesUntilPrompt, int significantEventsUntilPrompt, int timeBeforeReminding, bool debug)
        {
            calls.Add(appId);
            UnityEngine.Debug.Log("Appirater.Init: " + appId + " (days " + daysUntilPrompt + ", uses " + usesUntilPrompt + ")");
        }
    }
}
