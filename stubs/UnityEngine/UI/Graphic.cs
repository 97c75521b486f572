// Stand-in for Unity's UI (UnityEngine.UI): the base of drawn UI elements.
namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform => transform as RectTransform;
    }
}
