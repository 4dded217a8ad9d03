/*
 * Runs ordered-delegate invocations on the thread where this component's Awake ran.
 * InvokeOnMainThread calls InvokeImmediate at once when already on that thread, and otherwise
 * appends the call to a locked queue that Update drains in arrival order each frame. The queue and
 * the thread hash are static, so every instance shares them.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace Dallato
{
    public class OrderedDelegateManager : MonoBehaviour
    {
        struct InvokeData
        {
            public BaseOrderedDelegate orderedDelegate;
            public object[] parameters;
        }

        static LinkedList<InvokeData> toInvoke = new LinkedList<InvokeData>();

        static int mainThreadHashCode = 0;

        public static void InvokeOnMainThread(BaseOrderedDelegate orderedDelegate, object[] parameters)
        {
            if (IsMainThread)
            {
                orderedDelegate.InvokeImmediate(parameters);
            }
            else
            {
                lock (toInvoke)
                {
                    toInvoke.AddLast(new InvokeData
                    {
                        orderedDelegate = orderedDelegate,
                        parameters = parameters
                    });
                }
            }
        }

        void Awake()
        {
            mainThreadHashCode = Thread.CurrentThread.GetHashCode();
        }

        void Update()
        {
            while (true)
            {
                InvokeData tmp;
                // The lock covers only the dequeue and the invocation runs outside it, so a
                // listener can queue more work without blocking; that work is run in this same
                // Update pass.
                lock (toInvoke)
                {
                    if (toInvoke.Count == 0)
                        break;
                    tmp = toInvoke.First.Value;
                    toInvoke.RemoveFirst();
                }
                tmp.orderedDelegate.InvokeImmediate(tmp.parameters);
            }
        }

        static bool IsMainThread
        {
            get
            {
                return Thread.CurrentThread.GetHashCode() == mainThreadHashCode;
            }
        }
    }
}
