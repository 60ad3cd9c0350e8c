// Stand-ins, not the real code: the rewarded-video ad service (each video plays to its end at once),
// the tween library that src/ only imports, and the engine's blur image effect.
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
        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("video " + placementId + " played to the end");
            options.resultCallback(ShowResult.Finished);
        }
    }
}

namespace DG.Tweening
{
    internal class Imported { } // src/ only imports this namespace
}

namespace UnityStandardAssets.ImageEffects
{
    public class BlurOptimized : UnityEngine.Behaviour { }
}
