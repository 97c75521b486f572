/*
 * Holds an enemy type, per-side ignore flags and a percent chance that a check lets an enemy pass
 * through instead of changing its direction.
 */
using UnityEngine;

public class ChangeEnemyDirection : MonoBehaviour {
    [SerializeField] EnemyType enemyType;
    [SerializeField] [Range(0, 100)] int passThroughPercent;
    [SerializeField] bool ignoreLeft;
    [SerializeField] bool ignoreRight;

    public EnemyType CheckEnemyType
    {
        get
        {
            return enemyType;
        }
    }

    public bool Ignore(bool isLeft)
    {
        if(isLeft)
        {
            return ignoreLeft;
        }

        return ignoreRight;
    }

    public bool CanPassThrough ()
    {
        if (passThroughPercent == 0)
        {
            return false;
        }

        // Random.Range with ints excludes the max, so this rolls 1 to 100; with 30 percent, rolls
        // 1 to 30 pass, and 100 always passes.
        if (Random.Range(1, 101) <= passThroughPercent)
        {
            return true;
        }

        return false;
    }
}
