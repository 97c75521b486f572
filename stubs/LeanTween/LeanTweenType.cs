// Stand-in for LeanTween: easing curves.
public enum LeanTweenType
{
    linear,
    easeInCirc
}
