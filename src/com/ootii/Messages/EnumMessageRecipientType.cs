using UnityEngine;

namespace com.ootii.Messages
{
    /// <summary>
    /// Stores the message recipient types
    /// </summary>
    public class EnumMessageRecipientType
    {
        /// <summary>
        /// Target game objects by name (hierarchy structure is required)
        /// </summary>
        public static int NAME = 0;

        /// <summary>
        /// Target game objects by tags
        /// </summary>
        public static int TAG = 1;
    }
}
