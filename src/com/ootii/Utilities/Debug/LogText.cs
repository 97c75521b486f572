using System;
using System.Diagnostics;

using com.ootii.Collections;
using UnityEngine;

namespace com.ootii.Utilities.Debug
{
    /// <summary>
    /// Defines a snippit of text to display on the debug screen
    /// </summary>
    public class LogText
    {
        /// <summary>
        /// Text to log
        /// </summary>
        public string Text;

        /// <summary>
        /// Horizontal position to display the text
        /// </summary>
        public int X;

        /// <summary>
        /// Vertical position to display the text
        /// </summary>
        public int Y;

        /// <summary>
        /// Number of pool instances available for use
        /// </summary>
        public static int Length
        {
            // Counts instances still available in the pool, not instances handed out.
            get { return sPool.Length; }
        }

        /// <summary>
        /// Generates an instance of the class
        /// </summary>
        public static LogText Allocate()
        {
            LogText loRule = sPool.Allocate();
            // Pooled instances keep values from earlier use, so every field is reset.
            loRule.Text = string.Empty;
            loRule.X = 0;
            loRule.Y = 0;

            return loRule;
        }

        /// <summary>
        /// Generates an instance of the class
        /// </summary>
        public static LogText Allocate(string rText, int rX, int rY)
        {
            LogText loRule = sPool.Allocate();
            loRule.Text = rText;
            loRule.X = rX;
            loRule.Y = rY;

            return loRule;
        }

        /// <summary>
        /// Releases the instance of the object for reuse
        /// </summary>
        public static void Release(LogText rInstance)
        {
            // Releasing null is ignored. Releasing the same instance twice is not guarded against
            // here.
            if (rInstance == null) { return; }
            sPool.Release(rInstance);
        }

        // Object pool to for garbage collection
        private static ObjectPool<LogText> sPool = new ObjectPool<LogText>(20, 5);
    }
}
