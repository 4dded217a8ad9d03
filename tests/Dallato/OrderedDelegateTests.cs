using System.Collections.Generic;
using System.Threading;
using Dallato;
using UnityEngine;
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
            changed.Add(BaseOrderedDelegate.Priority.After, v => calls.Add("after " + v));
            changed += v => calls.Add("default " + v);
            changed.Add(BaseOrderedDelegate.Priority.Before, v => calls.Add("before " + v));

            changed.Invoke(7);

            Assert.Equal(new[] { "before 7", "default 7", "after 7" }, calls);
        }

        [Fact]
        public void SavedStateReplaysToLateListenersAndClearModesAreOneShot()
        {
            var got = new List<int>();
            var saved = new OrderedDelegate<int>(OrderedDelegateMode.SavedState);
            saved.Invoke(3);
            saved.Add(got.Add);
            Assert.Equal(new[] { 3 }, got);
            saved.Invoke(4);
            Assert.Equal(new[] { 3, 4 }, got);

            int runs = 0;
            var once = new OrderedDelegate(OrderedDelegateMode.Clear);
            once += () => runs++;
            once.Invoke();
            once.Invoke();
            Assert.Equal(1, runs);

            var savedOnce = new OrderedDelegate(OrderedDelegateMode.SavedStateAndClear);
            savedOnce.Invoke();
            savedOnce += () => runs++;
            Assert.Equal(2, runs);
            Assert.True(savedOnce.IsEmpty);
        }

        [Fact]
        public void ChangeValueAndNotifyUpdateNotifiesOnlyOnChange()
        {
            var notified = new List<string>();
            var update = new OrderedDelegate<string>();
            update += notified.Add;
            string value = "a";

            DelegateHelper.ChangeValueAndNotifyUpdate(ref value, "a", update);
            DelegateHelper.ChangeValueAndNotifyUpdate(ref value, "b", update);

            Assert.Equal("b", value);
            Assert.Equal(new[] { "b" }, notified);
        }

        [Fact]
        public void MainThreadOnlyCallsFromAnotherThreadWaitForTheManagersUpdate()
        {
            var go = new GameObject("delegates");
            try
            {
                go.AddComponent<OrderedDelegateManager>();
                int runs = 0;
                var onMain = new OrderedDelegate(OrderedDelegateThreadingMode.OnlyMainThread);
                onMain += () => runs++;

                onMain.Invoke();
                Assert.Equal(1, runs);

                var worker = new Thread(() => onMain.Invoke());
                worker.Start();
                worker.Join();
                Assert.Equal(1, runs);

                Engine.Frame(0.02f);
                Assert.Equal(2, runs);
            }
            finally
            {
                Object.DestroyImmediate(go);
            }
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
