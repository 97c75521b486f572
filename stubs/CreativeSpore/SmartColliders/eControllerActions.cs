// Stand-in for Smart Colliders (CreativeSpore.SmartColliders): the controller's action flags.
using System;

namespace CreativeSpore.SmartColliders
{
    [Flags]
    public enum eControllerActions
    {
        None = 0,
        Left = 1,
        Right = 2,
        Up = 4,
        Down = 8,
        Jump = 16
    }
}
