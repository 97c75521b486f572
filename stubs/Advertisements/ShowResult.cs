// Stand-in for Unity Ads (UnityEngine.Advertisements): how a show ended.
namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }
}
