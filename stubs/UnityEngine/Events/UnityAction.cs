// Stand-in for Unity's engine events (UnityEngine.Events): a listener callback.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
