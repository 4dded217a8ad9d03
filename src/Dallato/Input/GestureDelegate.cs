using System;
using System.Collections.Generic;

namespace Dallato.Input
{
    /// <summary>
    /// The handlers of one gesture on one object. A handler returns true when it has handled the
    /// gesture; the handlers after it are then not called.
    /// </summary>
    public class GestureDelegate<T>
    {
        private readonly List<Func<T, bool>> handlers = new List<Func<T, bool>>();

        public void Add(Func<T, bool> handler)
        {
            handlers.Add(handler);
        }

        public void Remove(Func<T, bool> handler)
        {
            handlers.Remove(handler);
        }

        /// <summary>
        /// Calls the handlers in the order they were added; true when one handled the gesture.
        /// </summary>
        public bool Invoke(T info)
        {
            foreach (Func<T, bool> handler in handlers.ToArray())
            {
                if (handler(info))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
