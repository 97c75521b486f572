/*
 * Each frame, casts a fixed-length 2D ray from this object in one set direction and reports
 * whether it hit a collider on the chosen layers.
 */
using UnityEngine;

public class RaycastFromOnePoint : MonoBehaviour
{
    public LayerMask layerMask;

    bool isTouching;
    Vector2 castDirection;

    public DirectionRayCastType directionType = DirectionRayCastType.Right;

    [Range(0, 100)] [SerializeField] float distance = 1;

    public bool IsTouching
    {
        get
        {
            return isTouching;
        }
    }

    /// <summary>
    /// The direction is resolved once here, so changing directionType after Awake has no effect on
    /// the cast. Any value not matched below leaves castDirection at zero.
    /// </summary>
    private void Awake()
    {
        if(directionType == DirectionRayCastType.Up)
        {
            castDirection = Vector2.up;
        }
        else if(directionType == DirectionRayCastType.Down)
        {
            castDirection = Vector2.down;
        }
        else if(directionType == DirectionRayCastType.Right)
        {
            castDirection = Vector2.right;
        }
        else if (directionType == DirectionRayCastType.Left)
        {
            castDirection = Vector2.left;
        }
    }
    void Update()
    {
        // The hit result converts to true only when a collider was found within distance.
        isTouching = Physics2D.Raycast(transform.position, castDirection, distance, layerMask);
    }
}
