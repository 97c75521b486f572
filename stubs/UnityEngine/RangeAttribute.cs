// Stand-in for Unity's engine (UnityEngine): an inspector range for a number field.
namespace UnityEngine
{
    public sealed class RangeAttribute : PropertyAttribute
    {
        /// <summary>
        /// The bounds are dropped here. Unity keeps them as min and max.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }
}
