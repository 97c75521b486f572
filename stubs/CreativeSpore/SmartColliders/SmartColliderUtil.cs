// Stand-in for Smart Colliders (CreativeSpore.SmartColliders): the global wall-sticking switch.
using UnityEngine;

namespace CreativeSpore.SmartColliders
{
    public static class SmartColliderUtil
    {
        public static bool enableClimbingOrStickingWall;

        static SmartColliderUtil()
        {
            EngineHost.Cleared += () => enableClimbingOrStickingWall = false;
        }
    }
}
