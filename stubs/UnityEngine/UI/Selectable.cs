// Stand-in for Unity's UI (UnityEngine.UI): the base of pressable UI elements.
namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public enum Transition
        {
            ColorTint = 1,
            SpriteSwap
        }

        public bool interactable = true;
        public Transition transition = Transition.ColorTint;

        /// <summary>
        /// This looks up an Image on the same object. Unity's image is the target graphic, which
        /// may sit on another object.
        /// </summary>
        public Image image => GetComponent<Image>();
    }
}
