/*
 * Holds inspector-set force values and per-side ignore flags; Ignore(true) returns the left flag
 * and any other call returns the right flag.
 */
using UnityEngine;

public class AddForceDetector : MonoBehaviour {
    [SerializeField] Vector2 forceImpact;
    [SerializeField] bool ignoreLeft;
    [SerializeField] bool ignoreRight;

    public Vector2 ForceImpact
    {
        get
        {
            return forceImpact;
        }
    }

    public bool Ignore(bool isLeft)
    {
        if (isLeft)
        {
            return ignoreLeft;
        }

        return ignoreRight;
    }
}
