// Stand-in for Unity's UI (UnityEngine.UI): a UI text label.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
    }
}
