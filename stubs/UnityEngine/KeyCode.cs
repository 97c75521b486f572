// Stand-in for Unity's engine (UnityEngine): key codes.
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }
}
