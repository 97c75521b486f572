// Stand-in for Smart Colliders (CreativeSpore.SmartColliders): the character's speeds.
namespace CreativeSpore.SmartColliders
{
    public class PlatformCharacterPhysics
    {
        public float VSpeed;
        public float HSpeed;
    }
}
