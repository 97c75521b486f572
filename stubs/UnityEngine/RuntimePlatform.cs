// Stand-in for Unity's engine (UnityEngine): the platforms the game checks for.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11
    }
}
