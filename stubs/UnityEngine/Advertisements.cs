// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network here, so it lets the game's ad code run: an
// ad is ready for every placement, and a shown ad is logged and finishes. Only a test's own call may set no ad
// ready (AdStandIn.ready) or end it skipped or failed (AdStandIn.result).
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
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;

        static AdStandIn() { EngineHost.Resetting += () => { ready = true; result = ShowResult.Finished; }; }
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
