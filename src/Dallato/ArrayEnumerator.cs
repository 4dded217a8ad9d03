using System.Collections;
using System.Collections.Generic;

namespace Dallato
{
    /// <summary>
    /// Walks an array from the first item to the last, or from the last to the first.
    /// </summary>
    public class ArrayEnumerator<T> : IEnumerator<T>
    {
        private readonly T[] items;
        private readonly bool backwards;
        private int position = -1;

        public ArrayEnumerator(T[] items, bool backwards)
        {
            this.items = items;
            this.backwards = backwards;
        }

        public T Current
        {
            // Backwards maps position 0 to the last index. With 5 items, position 1 reads index 3.
            // Current is valid only after MoveNext has returned true.
            get { return items[backwards ? items.Length - 1 - position : position]; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        public bool MoveNext()
        {
            // Position stops at Length, so further calls keep returning false without counting on.
            if (position >= items.Length)
            {
                return false;
            }
            position++;
            return position < items.Length;
        }

        public void Reset()
        {
            position = -1;
        }

        public void Dispose()
        {
        }
    }
}
