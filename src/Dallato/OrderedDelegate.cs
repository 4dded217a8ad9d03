/*
 * Offers two tools for callbacks. DelegateHelper is a set of static helpers that skip null
 * actions, run a snapshot of a list, run and clear a delegate field, or assign a value and notify
 * only when it changes. BaseOrderedDelegate keeps listeners sorted by priority, each with an
 * optional condition, and calls them through DynamicInvoke with the arguments last given. Its mode
 * can clear listeners after each invoke or keep the last arguments so late listeners are called at
 * once. Its threading mode either invokes inline or passes the call to OrderedDelegateManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dallato
{
	public static class DelegateHelper
	{
	    /// <summary>
	    /// Builds a temporary OrderedDelegate in OnlyMainThread mode holding just this action and
	    /// invokes it, so the call takes that delegate's main-thread route.
	    /// </summary>
	    public static void InvokeOnMainThread (Action action)
	    {
	        (new OrderedDelegate (OrderedDelegateThreadingMode.OnlyMainThread) + action).Invoke ();
	    }

	    public static void Invoke (Action action)
	    {
	        if (action != null)
	        {
	            action ();   
	        }
	    }
	    
	    public static void Invoke<T> (Action<T> action, T value)
	    {
	        if (action != null)
	        {
	            action (value);   
	        }
	    }

	    public static void Invoke<T1, T2> (Action<T1, T2> action, T1 value1, T2 value2)
	    {
	        if (action != null)
	        {
	            action(value1, value2);
	        }
	    }
	    
	    public static void Invoke<T1, T2, T3> (Action<T1, T2, T3> action, T1 value1, T2 value2, T3 value3)
	    {
	        if (action != null)
	        {
	            action (value1, value2, value3);   
	        }
	    }
	    
	    public static void Invoke<T1, T2, T3, T4> (Action<T1, T2, T3, T4> action, T1 value1, T2 value2, T3 value3, T4 value4)
	    {
	        if (action != null)
	        {
	            action (value1, value2, value3, value4);   
	        }
	    }
		
		/// <summary>
		/// Copies the sequence into a list first, so the source can change during the calls without
		/// breaking enumeration; a null element still throws.
		/// </summary>
		public static void InvokeAll(IEnumerable<Action> actions)
		{
			if (actions == null) return;
			
			var actionsList = new List<Action>(actions);
			actionsList.ForEach(l => l());
		}
		
		public static void InvokeAll<T>(IEnumerable<Action<T>> actions, T value)
		{
			if (actions == null) return;
			
			var actionsList = new List<Action<T>>(actions);
			actionsList.ForEach(l => l(value));
		}
		
		public static void InvokeAll<T1, T2>(IEnumerable<Action<T1, T2>> actions, T1 value1, T2 value2)
		{
			if (actions == null) return;
			
			var actionsList = new List<Action<T1, T2>>(actions);
			actionsList.ForEach(l => l(value1, value2));
		}
		
		public static void InvokeAll<T1, T2, T3>(IEnumerable<Action<T1, T2, T3>> actions, T1 value1, T2 value2, T3 value3)
		{
			if (actions == null) return;
			
			var actionsList = new List<Action<T1, T2, T3>>(actions);
			actionsList.ForEach(l => l(value1, value2, value3));
		}
		
		public static void InvokeAll<T1, T2, T3, T4>(IEnumerable<Action<T1, T2, T3, T4>> actions, T1 value1, T2 value2, T3 value3, T4 value4)
		{
			if (actions == null) return;
			
			var actionsList = new List<Action<T1, T2, T3, T4>>(actions);
			actionsList.ForEach(l => l(value1, value2, value3, value4));
		}

		/// <summary>
		/// Clears the field before invoking, so a handler that subscribes again during the call
		/// lands on an empty field and is not wiped by this clear.
		/// </summary>
		public static void InvokeAndClear (ref Action action)
	    {
	        Action a = action;
	        action = null;
	        Invoke(a);
	    }
	    
	    public static void InvokeAndClear<T> (ref Action<T> action, T value)
	    {
	        Action<T> a = action;
	        action = null;
	        Invoke(a, value);
	    }

	    public static void InvokeAndClear<T1, T2> (ref Action<T1, T2> action, T1 value1, T2 value2)
	    {
	        Action<T1, T2> a = action;
	        action = null;
	        Invoke (a, value1, value2);
	    }
	    
	    public static void InvokeAndClear<T1, T2, T3> (ref Action<T1, T2, T3> action, T1 value1, T2 value2, T3 value3)
	    {
	        Action<T1, T2, T3> a = action;
	        action = null;
	        Invoke (a, value1, value2, value3);
	    }
	    
	    public static void InvokeAndClear<T1, T2, T3, T4> (ref Action<T1, T2, T3, T4> action, T1 value1, T2 value2, T3 value3, T4 value4)
	    {
	        Action<T1, T2, T3, T4> a = action;
	        action = null;
	        Invoke (a, value1, value2, value3, value4);
	    }

	    public static void ChangeValueAndNotifyUpdate<T>(ref T target, T value, OrderedDelegate update)
	    {
	        ChangeValueAndNotifyUpdate(ref target, value, GetDefaultComparision<T>(), update);
	    }

	    /// <summary>
	    /// The comparer decides only whether the values differ: any nonzero result assigns the
	    /// value and fires the update, and zero leaves both the target and the listeners untouched.
	    /// </summary>
	    public static void ChangeValueAndNotifyUpdate<T> (ref T target, T value, Comparison<T> comparer, OrderedDelegate update)
	    {
	        if (comparer(target, value) != 0)
	        {
	            target = value;

	            if (update != null)
	            {
	                update.Invoke();
	            }
	        }
	    }
	    
	    public static void ChangeValueAndNotifyUpdate<T>(ref T target, T value, OrderedDelegate<T> update)
	    {
	        ChangeValueAndNotifyUpdate(ref target, value, GetDefaultComparision<T>(), update);
	    }

	    public static void ChangeValueAndNotifyUpdate<T> (ref T target, T value, Comparison<T> compare, OrderedDelegate<T> update)
	    {
	        if (compare(target, value) != 0)
	        {
	            target = value;

	            if (update != null)
	            {
	                update.Invoke (value);
	            }
	        }
	    }


	    /// <summary>
	    /// Uses the type's default equality; 10 is simply a nonzero "differs" result, and the order
	    /// it implies has no meaning.
	    /// </summary>
	    private static Comparison<T> GetDefaultComparision<T>()
	    {
	        return (t1, t2) => EqualityComparer<T>.Default.Equals(t1, t2) ? 0 : 10;
	    }
	}

	public class BaseOrderedDelegate
	{
		/// <summary>
		/// Listeners are called in ascending priority, so Before (99) runs ahead of Default (100),
		/// and After (101) runs after it.
		/// </summary>
		public class Priority
	    {
	        public const int Default = 100;
	        public const int Before = Default - 1;
	        public const int After = Default + 1;
	    }

	    public const int DEFAULT_PRIORITY = Priority.Default;

		struct Data
	    {
	        public int priority;
	        public Delegate value;
	        public Predicate condition;
	    }

	    private List<Data> delegates = new List<Data>();
	    private bool isSorted = true;
	    /// <summary>
	    /// Index of the listener now being called, or -1 when no invocation is running; DoRemove
	    /// reads it so that removal during a call skips no one.
	    /// </summary>
	    private int invokeIndex = -1;
	    
	    private bool hasValue = false;
	    private object[] parameters;

	    private bool isDestroyed = false;

	    private OrderedDelegateMode mode;
	    private OrderedDelegateThreadingMode threadingMode;
	    private OrderedDelegateDebugMode debugMode;

	    public BaseOrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode)
	    {
	        this.mode = mode;
	        this.threadingMode = threadingMode;
	        this.debugMode = debugMode;

	        LogDebug("Create delegate");
	    }

	    public BaseOrderedDelegate() : this(OrderedDelegateMode.Normal, OrderedDelegateThreadingMode.Ignore, OrderedDelegateDebugMode.None)
	    {
	    }

	    public BaseOrderedDelegate(OrderedDelegateMode mode) : this(mode, OrderedDelegateThreadingMode.Ignore, OrderedDelegateDebugMode.None)
	    {
	    }

	    public BaseOrderedDelegate(OrderedDelegateThreadingMode threadingMode) : this(OrderedDelegateMode.Normal, threadingMode, OrderedDelegateDebugMode.None)
	    {
	    }

	    public BaseOrderedDelegate(OrderedDelegateDebugMode debugMode) : this(OrderedDelegateMode.Normal, OrderedDelegateThreadingMode.Ignore, debugMode)
	    {
	    }

	    public BaseOrderedDelegate(OrderedDelegateMode mode, OrderedDelegateThreadingMode threadingMode)
	        : this(mode, threadingMode, OrderedDelegateDebugMode.None)
	    {
	    }

	    public BaseOrderedDelegate(OrderedDelegateMode mode, OrderedDelegateDebugMode debugMode)
	        : this(mode, OrderedDelegateThreadingMode.Ignore, debugMode)
	    {
	    }

	    public BaseOrderedDelegate(OrderedDelegateThreadingMode threadingMode, OrderedDelegateDebugMode debugMode)
	        : this(OrderedDelegateMode.Normal, threadingMode, debugMode)
	    {
	    }

	    public void DoAdd(int priority, Delegate value, Predicate condition = null)
	    {
	        if (value == null)
	        {
	            LogDebug("Trying add null listener");
	            return;
	        }

	        if (isDestroyed)
	        {
	            return;
	        }

	        // In SavedStateAndClear mode, once a value exists, the new listener is not stored,
	        // only called at once below, since that mode would drop it after the next invoke
	        // anyway. In SavedState mode it is stored and also called at once.
	        if (mode != OrderedDelegateMode.SavedStateAndClear || !hasValue)
	        {
	            delegates.Add(new Data() { priority = priority, value = value, condition = condition });
	            isSorted = false;
	        }
	        
	        LogDebug("Adding listener. Current listener count is " + Count);
	        
	        if (mode == OrderedDelegateMode.SavedState || mode == OrderedDelegateMode.SavedStateAndClear)
	        {
	            if (hasValue)
	            {
	                value.DynamicInvoke(parameters);
	                LogDebug("Immediate invoke ");
	            }
	        }
	    }

	    public void DoAdd(Delegate value)
	    {
	        DoAdd(Priority.Default, value);
	    }

	    public void DoRemove(Delegate value)
	    {
	        int removedBefore = 0;
	        // Counts matches at or before the current index, the running listener included.
	        // Example: during the call at index 2, removing that listener gives a count of 1 and
	        // an index of 1, so the loop's ++ lands on the listener that moved into slot 2.
	        for (int j = 0; j <= invokeIndex && j < delegates.Count; ++j)
	        {
	            if (delegates[j].value == value) ++removedBefore;
	        }
	        invokeIndex -= removedBefore;
	        delegates.RemoveAll(d => d.value == value);
	        LogDebug("Removing listener. Current listener count is " + Count);
	    }

	    protected void DoInvoke(params object[] p)
	    {
	        if (isDestroyed)
	        {
	            return;
	        }

	        LogDebug("Listeners invocation request. Current listener count is " + Count);

	        // Any threading mode other than Ignore passes the invocation to OrderedDelegateManager
	        // rather than calling listeners here.
	        if (threadingMode == OrderedDelegateThreadingMode.Ignore)
	        {
	            InvokeImmediate(p);
	        }
	        else
	        {
	            OrderedDelegateManager.InvokeOnMainThread(this, p);
	        }
	    }

	    public void InvokeImmediate(params object[] p)
	    {
	        LogDebug("Listeners invocation. Current listener count is " + Count);

	        if (!isSorted)
	        {
	            // List.Sort is not stable, so listeners with equal priority may not run in the
	            // order they were added.
	            delegates.Sort((d1, d2) => d1.priority.CompareTo(d2.priority));
	            isSorted = true;
	        }

	        parameters = p;
	        hasValue = true;

	        // Saving and restoring the index lets a listener invoke this same delegate again
	        // without ruining the outer loop's position.
	        int previousIndex = invokeIndex;
	        for (invokeIndex = 0; invokeIndex < delegates.Count; ++invokeIndex)
	        {
	            Data d = delegates[invokeIndex];
	            // Conditions are checked on every invocation; a false one skips that listener this
	            // time but keeps it.
	            if (d.condition == null || d.condition())
	            {
	                d.value.DynamicInvoke(p);
	            }
	        }
	        invokeIndex = previousIndex;

	        // With Clear modes, listeners added during the calls are also dropped here.
	        if (mode == OrderedDelegateMode.Clear || mode == OrderedDelegateMode.SavedStateAndClear)
	        {
	            delegates.Clear();
	        }
	    }
	    
	    public void ClearListeners()
	    {
	        delegates.Clear();
	        isSorted = true;
	        LogDebug("Clear listeners ");
	    }
	    
	    public void ClearValue()
	    {
	        hasValue = false;
	        parameters = null;
	        LogDebug("Clear value");
	    }

	    public void Clear()
	    {
	        ClearValue();
	        ClearListeners();
	    }

	    public bool IsEmpty
	    {
	        get
	        {
	            return Count == 0;
	        }
	    }

	    public void Destroy()
	    {
	        // Afterwards DoAdd and DoInvoke return early, while InvokeImmediate and DoRemove still
	        // work on the now-empty list.
	        ClearValue();
	        ClearListeners();
	        isDestroyed = true;
	        LogDebug("Destroy");
	    }

	    public int Count
	    {
	        get
	        {
	            return delegates.Count;
	        }
	    }
	    
	    protected void LogDebug(string log)
	    {
	        if (debugMode == OrderedDelegateDebugMode.Full)
	        {
	            Debug.Log("[ORDERED_DELEGATE]" + log);
	        }
	    }
	}
}
