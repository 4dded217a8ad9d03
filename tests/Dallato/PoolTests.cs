using Dallato;
using UnityEngine;
using Xunit;

namespace Tests.Dallato
{
    public class PoolTests
    {
        [Fact]
        public void PopHandsOutAnInstanceAndPushTakesItBackForReuse()
        {
            var root = new GameObject("pool-root");
            var prefab = new GameObject("Item");
            try
            {
                var pool = new Pool(root.transform);

                bool wasCreated;
                var first = pool.Pop(prefab, out wasCreated);
                Assert.True(wasCreated);
                Assert.NotSame(prefab, first);
                Assert.True(first.activeSelf);
                // Instances are named after the prefab plus "-pool" and a counter starting at 0.
                Assert.Equal("Item-pool0", first.name);

                first.transform.SetParent(null);
                // Push deactivates the instance and puts it back under the pool root even after it
                // was detached.
                pool.Push(first);
                Assert.False(first.activeSelf);
                Assert.Same(root.transform, first.transform.parent);

                var again = pool.Pop(prefab, out wasCreated);
                Assert.False(wasCreated);
                Assert.Same(first, again);
                Object.DestroyImmediate(first);
            }
            finally
            {
                Object.DestroyImmediate(root);
                Object.DestroyImmediate(prefab);
            }
        }

        [Fact]
        public void PushIgnoresForeignAndAlreadyPushedObjects()
        {
            var root = new GameObject("pool-root");
            var prefab = new GameObject("Item");
            var stranger = new GameObject("Stranger");
            try
            {
                var pool = new Pool(root.transform);
                var item = pool.Pop(prefab);

                // Objects the pool did not create are left untouched.
                pool.Push(stranger);
                Assert.True(stranger.activeSelf);

                pool.Push(item);
                // The second push of the same item is ignored, so it is handed out only once and
                // the next pop has to create.
                pool.Push(item);
                Assert.Same(item, pool.Pop(prefab));
                bool wasCreated;
                pool.Pop(prefab, out wasCreated);
                Assert.True(wasCreated);
            }
            finally
            {
                Object.DestroyImmediate(root);
                Object.DestroyImmediate(prefab);
                Object.DestroyImmediate(stranger);
            }
        }

        [Fact]
        public void AllocKeepsTheGivenNumberFreeAndPushAllTakesEveryInstanceBack()
        {
            var root = new GameObject("pool-root");
            var prefab = new GameObject("Item");
            try
            {
                var pool = new Pool(root.transform);
                pool.Alloc(prefab, 2);
                // Alloc tops up to the given free count rather than adding, so two calls still
                // leave two instances.
                pool.Alloc(prefab, 2);
                Assert.Equal(2, root.transform.childCount);

                var a = pool.Pop(prefab);
                var b = pool.Pop(prefab);
                Assert.NotSame(a, b);
                // PushAll takes back popped instances without being given them.
                pool.PushAll();
                Assert.False(a.activeSelf);
                Assert.False(b.activeSelf);

                bool wasCreated;
                pool.Pop(prefab, out wasCreated);
                pool.Pop(prefab, out wasCreated);
                // Only the second pop's flag is checked; it reuses a taken-back instance.
                Assert.False(wasCreated);
            }
            finally
            {
                Object.DestroyImmediate(root);
                Object.DestroyImmediate(prefab);
            }
        }
    }
}
