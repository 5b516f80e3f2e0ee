// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here, so no ad is ready unless a test sets
// AdStandIn.ready itself; a shown ad only logs and answers AdStandIn.result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>Test control: whether an ad is ready and how showing it ends. Reset by EngineHost.ResetWorld.</summary>
    public static class AdStandIn
    {
        public static bool ready;
        public static ShowResult result = ShowResult.Finished;

        static AdStandIn() { EngineHost.Resetting += () => { ready = false; result = ShowResult.Finished; }; }
    }

    public static class Advertisement
    {
        public static bool IsReady() { return AdStandIn.ready; }
        public static bool IsReady(string placementId) { return AdStandIn.ready; }

        public static void Show() { Show(null, null); }
        public static void Show(string placementId) { Show(placementId, null); }

        public static void Show(string placementId, ShowOptions options)
        {
            string name = placementId ?? "default placement";
            if (!AdStandIn.ready)
            {
                Debug.Log("Advertisement: " + name + " not ready, nothing shown");
                return;
            }
            Debug.Log("Advertisement: showing " + name + ", result " + AdStandIn.result);
            if (options != null && options.resultCallback != null) options.resultCallback(AdStandIn.result);
        }
    }
}
