/*
 * Typed front ends for BaseOrderedDelegate with zero to four parameters, all built the same way.
 * Constructors pass mode, threading mode and debug mode straight to the base. Add, Set and Remove
 * forward to DoAdd and DoRemove with no condition. Invoke copies its arguments into an object
 * array owned by the instance and calls DoInvoke, where all the calling logic lives. The + and -
 * operators change the left operand and return that same object, so `a + x` mutates a just as `a
 * += x` does, and a null left operand throws NullReferenceException. Adding one ordered delegate
 * to another registers the right-hand one's Invoke method as an ordinary listener.
 */
using System;

namespace Dallato
{
    public class OrderedDelegate : BaseOrderedDelegate
    {
        /// <summary>
        /// Created once with length zero and passed to every Invoke, so invoking allocates no
        /// argument array.
        /// </summary>
        object[] arguments = new object[0];

        /// <summary>
        /// Each constructor covers one subset of mode, threading mode and debug mode and adds
        /// nothing to the base constructor it calls. Defaults for omitted settings come from the
        /// base.
        /// </summary>
        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(mode, threadingMode, debugMode)
        {
        }

        public OrderedDelegate() : base()
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode) : base(mode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode) : base(threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateDebugMode debugMode) : base(debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode) : base(mode, threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateDebugMode debugMode) : base(mode, debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(threadingMode, debugMode)
        {
        }

        /// <summary>
        /// Registers without a condition. A condition reaches DoAdd only through direct callers
        /// such as EventDispatcher.
        /// </summary>
        public void Add(int priority, Action value)
        {
            DoAdd(priority, value, null);
        }

        /// <summary>
        /// Same as Add(DEFAULT_PRIORITY, value).
        /// </summary>
        public void Add(Action value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }

        /// <summary>
        /// Clear runs before Add; swapping the two would let Clear discard the listener just added.
        /// </summary>
        public void Set(int priority, Action value)
        {
            Clear();
            Add(priority, value);
        }

        public void Set(Action value)
        {
            Clear();
            Add(value);
        }

        /// <summary>
        /// Matches by the delegate passed, not by priority. A lambda written again at the call site
        /// has a different method and is not equal to the one added earlier.
        /// </summary>
        public void Remove(Action value)
        {
            DoRemove(value);
        }

        /// <summary>
        /// This overload only supplies the shared empty array to DoInvoke.
        /// </summary>
        public void Invoke()
        {
            DoInvoke(arguments);
        }

        /// <summary>
        /// Clear comes after Invoke returns, and if Invoke throws, Clear is not reached.
        /// </summary>
        public void InvokeAndClear()
        {
            Invoke();
            Clear();
        }

        /// <summary>
        /// Returns del itself, not a copy, which keeps a pointing at the same instance after `a +=
        /// x`.
        /// </summary>
        public static OrderedDelegate operator +(OrderedDelegate del, Action value)
        {
            del.Add(value);

            return del;
        }

        public static OrderedDelegate operator -(OrderedDelegate del, Action value)
        {
            del.Remove(value);

            return del;
        }

        /// <summary>
        /// value.Invoke is bound to value, so each later call of del runs value's listeners as they
        /// are at that moment, at DEFAULT_PRIORITY among del's own listeners.
        /// </summary>
        public static OrderedDelegate operator +(OrderedDelegate del, OrderedDelegate value)
        {
            del.Add(value.Invoke);
            
            return del;
        }

        /// <summary>
        /// value.Invoke creates a new delegate with the same target and method as the one added by
        /// +, and that delegate is what removal is given.
        /// </summary>
        public static OrderedDelegate operator -(OrderedDelegate del, OrderedDelegate value)
        {
            del.Remove(value.Invoke);

            return del;
        }
    }

    /// <summary>
    /// Single-argument variant. Invoke writes its value into slot 0 of a one-element array that is
    /// reused across calls.
    /// </summary>
    public class OrderedDelegate<T> : BaseOrderedDelegate
    {
        /// <summary>
        /// Nothing resets the slot, so it keeps the last invoked value until the next Invoke;
        /// value-type arguments are boxed when stored here.
        /// </summary>
        object[] arguments = new object[1];

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(mode, threadingMode, debugMode)
        {
        }

        public OrderedDelegate() : base()
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode) : base(mode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode) : base(threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateDebugMode debugMode) : base(debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode) : base(mode, threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateDebugMode debugMode) : base(mode, debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(threadingMode, debugMode)
        {
        }

        public void Add(int priority, Action<T> value)
        {
            DoAdd(priority, value, null);
        }

        public void Add(Action<T> value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }

        /// <summary>
        /// U has no constraint tying it to T, so the compiler accepts a one-parameter listener of
        /// any type. What happens when that parameter cannot take the invoked value depends on
        /// DoInvoke.
        /// </summary>
        public void Add<U>(int priority, Action<U> value)
        {
            DoAdd(priority, value, null);
        }

        public void Add<U>(Action<U> value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }

        public void Set(int priority, Action<T> value)
        {
            Clear();
            Add(priority, value);
        }

        public void Set(Action<T> value)
        {
            Clear();
            Add(value);
        }

        /// <summary>
        /// Add here resolves to the Add&lt;U&gt; overload, so the listener is stored unchanged
        /// under its own type U.
        /// </summary>
        public void Set<U>(int priority, Action<U> value)
        {
            Clear();
            Add(priority, value);
        }

        public void Set<U>(Action<U> value)
        {
            Clear();
            Add(value);
        }

        public void Remove(Action<T> value)
        {
            DoRemove(value);
        }

        /// <summary>
        /// For Invoke(5) on OrderedDelegate&lt;int&gt;, 5 is boxed into arguments[0] and DoInvoke
        /// receives an array of length 1.
        /// </summary>
        public void Invoke(T value)
        {
            arguments[0] = value;
            DoInvoke(arguments);
        }

        public void InvokeAndClear(T value)
        {
            Invoke(value);
            Clear();
        }

        public static OrderedDelegate<T> operator +(OrderedDelegate<T> del, Action<T> value)
        {
            del.Add(value);

            return del;
        }

        public static OrderedDelegate<T> operator -(OrderedDelegate<T> del, Action<T> value)
        {
            del.Remove(value);

            return del;
        }

        /// <summary>
        /// Invoke here binds to Invoke(T), so value receives the same argument del was invoked
        /// with.
        /// </summary>
        public static OrderedDelegate<T> operator +(OrderedDelegate<T> del, OrderedDelegate<T> value)
        {
            del.Add(value.Invoke);

            return del;
        }

        public static OrderedDelegate<T> operator -(OrderedDelegate<T> del, OrderedDelegate<T> value)
        {
            del.Remove(value.Invoke);

            return del;
        }
    }

    /// <summary>
    /// Two-argument variant with the same members as the single-argument class, using a two-slot
    /// array filled in parameter order.
    /// </summary>
    public class OrderedDelegate<T1, T2> : BaseOrderedDelegate
    {
        object[] arguments = new object[2];

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(mode, threadingMode, debugMode)
        {
        }

        public OrderedDelegate() : base()
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode) : base(mode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode) : base(threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateDebugMode debugMode) : base(debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode) : base(mode, threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateDebugMode debugMode) : base(mode, debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(threadingMode, debugMode)
        {
        }

        public void Add(int priority, Action<T1, T2> value)
        {
            DoAdd(priority, value, null);
        }

        public void Add(Action<T1, T2> value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }
      
        /// <summary>
        /// U1 and U2 are unconstrained, as U is in the single-argument class.
        /// </summary>
        public void Add<U1, U2>(int priority, Action<U1, U2> value)
        {
            DoAdd(priority, value, null);
        }

        public void Add<U1, U2>(Action<U1, U2> value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }

        public void Set(int priority, Action<T1, T2> value)
        {
            Clear();
            Add(priority, value);
        }

        public void Set(Action<T1, T2> value)
        {
            Clear();
            Add(value);
        }

        public void Set<U1, U2>(int priority, Action<U1, U2> value)
        {
            Clear();
            Add(priority, value);
        }

        /// <summary>
        /// Calls the priority overload with DEFAULT_PRIORITY explicitly, which gives the same
        /// result as Add(value) used by the other Set overloads.
        /// </summary>
        public void Set<U1, U2>(Action<U1, U2> value)
        {
            Clear();
            Add(DEFAULT_PRIORITY, value);
        }

        public void Remove(Action<T1, T2> value)
        {
            DoRemove(value);
        }

        /// <summary>
        /// Slot order follows parameter order: value1 at 0, value2 at 1.
        /// </summary>
        public void Invoke(T1 value1, T2 value2)
        {
            arguments[0] = value1;
            arguments[1] = value2;

            DoInvoke(arguments);
        }

        public void InvokeAndClear(T1 value1, T2 value2)
        {
            Invoke(value1, value2);
            Clear();
        }

        public static OrderedDelegate<T1, T2> operator +(OrderedDelegate<T1, T2> del, Action<T1, T2> value)
        {
            del.Add(value);

            return del;
        }

        public static OrderedDelegate<T1, T2> operator -(OrderedDelegate<T1, T2> del, Action<T1, T2> value)
        {
            del.Remove(value);

            return del;
        }

        /// <summary>
        /// The combined listener forwards both arguments unchanged, because value.Invoke takes (T1,
        /// T2).
        /// </summary>
        public static OrderedDelegate<T1, T2> operator +(OrderedDelegate<T1, T2> del, OrderedDelegate<T1, T2> value)
        {
            del.Add(value.Invoke);

            return del;
        }

        public static OrderedDelegate<T1, T2> operator -(OrderedDelegate<T1, T2> del, OrderedDelegate<T1, T2> value)
        {
            del.Remove(value.Invoke);

            return del;
        }
    }
    
    /// <summary>
    /// Three-argument variant following the same pattern with a three-slot array.
    /// </summary>
    public class OrderedDelegate<T1, T2, T3> : BaseOrderedDelegate
    {
        object[] arguments = new object[3];

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(mode, threadingMode, debugMode)
        {
        }

        public OrderedDelegate() : base()
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode) : base(mode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode) : base(threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateDebugMode debugMode) : base(debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode) : base(mode, threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateDebugMode debugMode) : base(mode, debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(threadingMode, debugMode)
        {
        }

        public void Add(int priority, Action<T1, T2, T3> value)
        {
            DoAdd(priority, value, null);
        }

        public void Add(Action<T1, T2, T3> value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }

        /// <summary>
        /// Listeners with unconstrained U1 to U3 are stored as given.
        /// </summary>
        public void Add<U1, U2, U3>(int priority, Action<U1, U2, U3> value)
        {
            DoAdd(priority, value, null);
        }

        public void Add<U1, U2, U3>(Action<U1, U2, U3> value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }

        public void Set(int priority, Action<T1, T2, T3> value)
        {
            Clear();
            Add(priority, value);
        }

        public void Set(Action<T1, T2, T3> value)
        {
            Clear();
            Add(value);
        }

        public void Set<U1, U2, U3>(int priority, Action<U1, U2, U3> value)
        {
            Clear();
            Add(priority, value);
        }

        public void Set<U1, U2, U3>(Action<U1, U2, U3> value)
        {
            Clear();
            Add(value);
        }

        public void Remove(Action<T1, T2, T3> value)
        {
            DoRemove(value);
        }

        /// <summary>
        /// Fills slots 0 to 2 in parameter order before the single DoInvoke call.
        /// </summary>
        public void Invoke(T1 value1, T2 value2, T3 value3)
        {
            arguments[0] = value1;
            arguments[1] = value2;
            arguments[2] = value3;

            DoInvoke(arguments);
        }

        public void InvokeAndClear(T1 value1, T2 value2, T3 value3)
        {
            Invoke(value1, value2, value3);
            Clear();
        }

        public static OrderedDelegate<T1, T2, T3> operator +(OrderedDelegate<T1, T2, T3> del, Action<T1, T2, T3> value)
        {
            del.Add(value);

            return del;
        }

        public static OrderedDelegate<T1, T2, T3> operator -(OrderedDelegate<T1, T2, T3> del, Action<T1, T2, T3> value)
        {
            del.Remove(value);

            return del;
        }

        public static OrderedDelegate<T1, T2, T3> operator +(OrderedDelegate<T1, T2, T3> del, OrderedDelegate<T1, T2, T3> value)
        {
            del.Add(value.Invoke);

            return del;
        }

        public static OrderedDelegate<T1, T2, T3> operator -(OrderedDelegate<T1, T2, T3> del, OrderedDelegate<T1, T2, T3> value)
        {
            del.Remove(value.Invoke);

            return del;
        }
    }

    /// <summary>
    /// Four-argument variant, the largest arity here; EventDispatcher has matching four-parameter
    /// overloads.
    /// </summary>
    public class OrderedDelegate<T1, T2, T3, T4> : BaseOrderedDelegate
    {
        object[] arguments = new object[4];

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(mode, threadingMode, debugMode)
        {
        }

        public OrderedDelegate() : base()
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode) : base(mode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode) : base(threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateDebugMode debugMode) : base(debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode) : base(mode, threadingMode)
        {
        }

        public OrderedDelegate(OrderedDelegateMode mode, OrderedDelegateDebugMode debugMode) : base(mode, debugMode)
        {
        }

        public OrderedDelegate(OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode) : base(threadingMode, debugMode)
        {
        }

        public void Add(int priority, Action<T1, T2, T3, T4> value)
        {
            DoAdd(priority, value, null);
        }

        public void Add(Action<T1, T2, T3, T4> value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }

        public void Add<U1, U2, U3, U4>(int priority, Action<U1, U2, U3, U4> value)
        {
            DoAdd(priority, value, null);
        }

        public void Add<U1, U2, U3, U4>(Action<U1, U2, U3, U4> value)
        {
            DoAdd(DEFAULT_PRIORITY, value, null);
        }

        public void Set(int priority, Action<T1, T2, T3, T4> value)
        {
            Clear();
            Add(priority, value);
        }

        public void Set(Action<T1, T2, T3, T4> value)
        {
            Clear();
            Add(value);
        }

        public void Set<U1, U2, U3, U4>(int priority, Action<U1, U2, U3, U4> value)
        {
            Clear();
            Add(priority, value);
        }

        public void Set<U1, U2, U3, U4>(Action<U1, U2, U3, U4> value)
        {
            Clear();
            Add(value);
        }

        public void Remove(Action<T1, T2, T3, T4> value)
        {
            DoRemove(value);
        }

        /// <summary>
        /// Fills four slots in parameter order and then makes one DoInvoke call; nothing clears the
        /// slots afterwards.
        /// </summary>
        public void Invoke(T1 value1, T2 value2, T3 value3, T4 value4)
        {
            arguments[0] = value1;
            arguments[1] = value2;
            arguments[2] = value3;
            arguments[3] = value4;

            DoInvoke(arguments);
        }

        public void InvokeAndClear(T1 value1, T2 value2, T3 value3, T4 value4)
        {
            Invoke(value1, value2, value3, value4);
            Clear();
        }

        public static OrderedDelegate<T1, T2, T3, T4> operator +(OrderedDelegate<T1, T2, T3, T4> del, Action<T1, T2, T3, T4> value)
        {
            del.Add(value);

            return del;
        }

        public static OrderedDelegate<T1, T2, T3, T4> operator -(OrderedDelegate<T1, T2, T3, T4> del, Action<T1, T2, T3, T4> value)
        {
            del.Remove(value);

            return del;
        }

        public static OrderedDelegate<T1, T2, T3, T4> operator +(OrderedDelegate<T1, T2, T3, T4> del, OrderedDelegate<T1, T2, T3, T4> value)
        {
            del.Add(value.Invoke);

            return del;
        }

        /// <summary>
        /// Removes through a fresh delegate over value.Invoke, matching what the + operator added.
        /// </summary>
        public static OrderedDelegate<T1, T2, T3, T4> operator -(OrderedDelegate<T1, T2, T3, T4> del, OrderedDelegate<T1, T2, T3, T4> value)
        {
            del.Remove(value.Invoke);

            return del;
        }
    }
}
