/*
 * Each frame, records whether a 2D line from this object to the target crosses a collider on the
 * chosen layers.
 */
using UnityEngine;

public class LineCastToPoint : MonoBehaviour
{
    public LayerMask layerMask;
    [SerializeField] Transform target;

    bool isTouching;

    public bool IsTouching
    {
        get
        {
            return isTouching;
        }
    }

    void Update()
    {
        isTouching = Physics2D.Linecast(transform.position, target.position, layerMask);
    }
}
