// Stand-in for Unity Analytics (UnityEngine.Analytics): custom events are logged with their values, nothing is sent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            string values = eventData == null ? "" :
                string.Join(", ", eventData.Select(kv => kv.Key + "=" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            Debug.Log(("Analytics: " + customEventName + " " + values).TrimEnd());
            return AnalyticsResult.Ok;
        }
    }
}
