/// <summary>
/// Direction of the ray cast by RaycastFromOnePoint.
/// </summary>
public enum DirectionRayCastType
{
    Up,
    Down,
    Right,
    Left
}
