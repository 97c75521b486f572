/*
 * Keeps spare instances on a stack. The constructor fills it with the start size, Allocate pops
 * one and grows by the grow size when the stack is empty, and Release pushes one back. Releasing
 * the same instance twice puts it on the stack twice.
 */
using System.Collections.Generic;

namespace com.ootii.Collections
{
    /// <summary>
    /// Keeps instances for reuse; when it runs out it builds growSize more.
    /// </summary>
    public class ObjectPool<T> where T : new()
    {
        private Stack<T> mInstances = new Stack<T>();

        private int mGrowSize;

        public ObjectPool(int rStartSize, int rGrowSize)
        {
            mGrowSize = rGrowSize;
            Grow(rStartSize);
        }

        /// <summary>
        /// Number of instances available
        /// </summary>
        public int Length
        {
            get { return mInstances.Count; }
        }

        public T Allocate()
        {
            if (mInstances.Count == 0)
            {
                // With a grow size of 0 the stack stays empty here, and the Pop below throws
                // InvalidOperationException.
                Grow(mGrowSize);
            }

            return mInstances.Pop();
        }

        public void Release(T rInstance)
        {
            mInstances.Push(rInstance);
        }

        private void Grow(int rCount)
        {
            for (int i = 0; i < rCount; i++)
            {
                mInstances.Push(new T());
            }
        }
    }
}
