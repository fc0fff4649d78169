// Stand-in for the Unity engine's advertising service: no adverts are fetched; a stand-in video
// "plays" and the result is reported as the service would.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;

        /// <summary>
        /// Adverts are ready once the service is started with a game id.
        /// </summary>
        public static void Initialize(string gameId)
        {
            ready = !string.IsNullOrEmpty(gameId);
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static bool IsReady(string placementId)
        {
            return ready;
        }

        public static void Show()
        {
            MonoBehaviour.print(ready ? "[advert]" : "[advert not ready]");
        }

        public static void Show(string placementId, ShowOptions options)
        {
            MonoBehaviour.print(ready ? "[advert video: " + placementId + "]" : "[advert not ready]");
            options?.resultCallback?.Invoke(ready ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
