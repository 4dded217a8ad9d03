/*
 * Checks the Dallato delegate helpers through their observable calls. Ordered delegates run
 * listeners by priority, not by the order they were added. The value helper notifies only on a
 * real change, and the invoke-and-clear helpers empty the caller's variable. An event dispatcher
 * keeps its registrations off their sources until attached and takes them off again when detached.
 */
using System;
using System.Collections.Generic;
using Dallato;
using Xunit;

namespace Tests.Dallato
{
    public class OrderedDelegateTests
    {
        [Fact]
        public void ListenersRunByPriority()
        {
            var calls = new List<string>();
            var changed = new OrderedDelegate<int>();
            // The listeners are added in the order After, default, Before, so the expected result
            // shows that invocation follows priority, not insertion; += adds at the default
            // priority, between the two.
            changed.Add(BaseOrderedDelegate.Priority.After, v => calls.Add("after " + v));
            changed += v => calls.Add("default " + v);
            changed.Add(BaseOrderedDelegate.Priority.Before, v => calls.Add("before " + v));

            changed.Invoke(7);

            Assert.Equal(new[] { "before 7", "default 7", "after 7" }, calls);
        }

        [Fact]
        public void ChangeValueAndNotifyUpdateNotifiesOnlyOnChange()
        {
            var notified = new List<string>();
            var update = new OrderedDelegate<string>();
            update += notified.Add;
            string value = "a";

            // The first call passes the value already held, so nothing is notified; the second
            // changes "a" to "b" and notifies once with the new value.
            DelegateHelper.ChangeValueAndNotifyUpdate(ref value, "a", update);
            DelegateHelper.ChangeValueAndNotifyUpdate(ref value, "b", update);

            Assert.Equal("b", value);
            Assert.Equal(new[] { "b" }, notified);
        }

        [Fact]
        public void InvokeAndClearClearsTheCallersFieldForEveryArity()
        {
            int calls = 0;
            Action<int, int> two = (a, b) => calls++;
            Action<int, int, int> three = (a, b, c) => calls++;
            Action<int, int, int, int> four = (a, b, c, d) => calls++;

            DelegateHelper.InvokeAndClear(ref two, 1, 2);
            DelegateHelper.InvokeAndClear(ref three, 1, 2, 3);
            DelegateHelper.InvokeAndClear(ref four, 1, 2, 3, 4);
            // Each variable is null after its InvokeAndClear, so these calls reach no listener and
            // do not throw, as the count of 3 shows.
            DelegateHelper.Invoke(two, 1, 2);
            DelegateHelper.Invoke(three, 1, 2, 3);
            DelegateHelper.Invoke(four, 1, 2, 3, 4);

            Assert.Equal(3, calls);
            Assert.Null(two);
        }

        [Fact]
        public void EventDispatcherAttachesAndDetachesItsRegisteredEvents()
        {
            var calls = new List<string>();
            var clicked = new OrderedDelegate();
            var selected = new OrderedDelegate<int>();
            bool allowed = false;
            var dispatcher = new EventDispatcher();
            dispatcher.RegisterEvent(clicked, () => calls.Add("clicked"));
            dispatcher.RegisterEvent<int>(selected, i => calls.Add("selected " + i));
            dispatcher.RegisterEventWithCondition(clicked, () => allowed, () => calls.Add("allowed"), BaseOrderedDelegate.Priority.Before);

            clicked.Invoke();
            Assert.Empty(calls);

            // It is attached twice, yet each listener runs once per invoke in the list below, so a
            // second attach adds no duplicates; the conditional listener, at Before priority, runs
            // ahead of "clicked" only once allowed is true.
            dispatcher.AttachToSource();
            dispatcher.AttachToSource();
            clicked.Invoke();
            selected.Invoke(2);
            allowed = true;
            clicked.Invoke();
            Assert.Equal(new[] { "clicked", "selected 2", "allowed", "clicked" }, calls);

            dispatcher.DetachFromSource();
            calls.Clear();
            clicked.Invoke();
            selected.Invoke(3);
            Assert.Empty(calls);
            Assert.True(clicked.IsEmpty);
        }
    }
}
