// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized; a show finishes, or is skipped when the host asked so.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool closeNextVideoEarly;
        private static bool s_initialized;

        static Advertisement()
        {
            EngineHost.Cleared += () =>
            {
                closeNextVideoEarly = false;
                s_initialized = false;
            };
        }

        public static void Initialize(string gameId)
        {
            s_initialized = true;
            Debug.Log("Advertisement.Initialize " + gameId);
        }

        public static bool IsReady(string placementId)
        {
            return s_initialized;
        }

        /// <summary>
        /// No video plays: the callback runs before Show returns, unlike Unity Ads, where it runs
        /// when the video closes.
        /// </summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result = !s_initialized ? ShowResult.Failed : closeNextVideoEarly ? ShowResult.Skipped : ShowResult.Finished;
            closeNextVideoEarly = false;
            Debug.Log("Advertisement.Show " + placementId + " " + result);
            if (showOptions != null && showOptions.resultCallback != null)
            {
                showOptions.resultCallback(result);
            }
        }
    }
}
