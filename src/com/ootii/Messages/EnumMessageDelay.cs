using UnityEngine;

namespace com.ootii.Messages
{
    /// <summary>
    /// Stores the message delays
    /// </summary>
    public class EnumMessageDelay
    {
        /// <summary>
        /// Target is called immediately -- don't place this message onto the queue
        /// </summary>
        public static float IMMEDIATE = 0.0f;

        /// <summary>
        /// Target is called on the next Update() cycle
        /// </summary>
        public static float NEXT_UPDATE = -1.0f;

        /// <summary>
        /// Target is call in 1 second
        /// </summary>
        public static float ONE_SECOND = 1.0f;
    }
}
