// Stand-in for Unity Analytics (UnityEngine.Analytics): each call is recorded and printed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        /// <summary>The stand-in's record of the calls: the event name (or "SetUserId") and its data.</summary>
        public static readonly List<(string name, IDictionary<string, object> data)> Calls = new List<(string, IDictionary<string, object>)>();

        public static AnalyticsResult SetUserId(string userId)
        {
            Calls.Add(("SetUserId", new Dictionary<string, object> { ["userId"] = userId }));
            Debug.Log("[analytics] SetUserId " + userId);
            return AnalyticsResult.Ok;
        }

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Calls.Add((customEventName, new Dictionary<string, object>(eventData)));
            Debug.Log("[analytics] " + customEventName + " " + string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value)));
            return AnalyticsResult.Ok;
        }
    }
}
