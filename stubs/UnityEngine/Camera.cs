// Stand-in for Unity's engine (UnityEngine): an orthographic camera's size.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 16f / 9f;
    }
}
