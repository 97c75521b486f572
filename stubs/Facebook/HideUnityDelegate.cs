// Stand-in for the Facebook SDK (Facebook.Unity): the hide-game callback (never called here).
namespace Facebook.Unity
{
    public delegate void HideUnityDelegate(bool isUnityShown);
}
