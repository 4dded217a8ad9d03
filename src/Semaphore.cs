using System;

namespace Assets.Code
{
    /// <summary>
    /// Counts the tasks still running and calls the release listeners once the count comes down to zero.
    /// </summary>
    public class Semaphore
    {
        private int count;
        private Action released;

        public Semaphore(int count = 0)
        {
            this.count = count;
        }

        public void Increament(int value = 1)
        {
            count += value;
        }

        public void Decreament()
        {
            count--;
            if (count == 0)
            {
                Release();
            }
        }

        /// <summary>
        /// Calls onRelease when the count comes down to zero; if it is zero already, at once when invokeIfReleased is set.
        /// </summary>
        public void OnRelease(bool invokeIfReleased, Action onRelease)
        {
            released += onRelease;
            if (invokeIfReleased && count <= 0)
            {
                Release();
            }
        }

        public void OnRelease(Action onRelease)
        {
            OnRelease(false, onRelease);
        }

        private void Release()
        {
            Action listeners = released;
            released = null;
            if (listeners != null)
            {
                listeners();
            }
        }
    }
}
