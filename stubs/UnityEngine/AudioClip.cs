// Stand-in for Unity's engine (UnityEngine): a sound asset (a named placeholder).
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
