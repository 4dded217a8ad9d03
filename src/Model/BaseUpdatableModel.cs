using System;
using System.Collections.Generic;

namespace Assets.Code.Model
{
    /// <summary>
    /// A model that tells its listeners when it changes. Between Lock and Unlock the signals are
    /// held back and a single one is raised at the end if anything changed.
    /// </summary>
    public class BaseUpdatableModel : IDisposable
    {
        public event Action update;

        private int lockCount;
        private bool changedWhileLocked;

        protected void Lock()
        {
            lockCount++;
        }

        protected void Unlock()
        {
            if (lockCount > 0)
            {
                lockCount--;
            }

            if (lockCount == 0 && changedWhileLocked)
            {
                changedWhileLocked = false;
                SignalUpdate();
            }
        }

        protected void SignalUpdate()
        {
            if (lockCount > 0)
            {
                changedWhileLocked = true;
                return;
            }

            if (update != null)
            {
                update();
            }
        }

        /// <summary>
        /// Signals a change made to the model's fields from outside, such as a window model's.
        /// </summary>
        public void NotifyChanged()
        {
            SignalUpdate();
        }

        /// <summary>
        /// Sets the field and signals, only when the value differs from the one held.
        /// </summary>
        protected void UpdateValue<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;
            SignalUpdate();
        }

        public virtual void Dispose()
        {
            update = null;
        }
    }
}
