/*
 * Keeps inactive instances of prefabs under one root and hands them out again instead of
 * instantiating each time. Each instance it creates gets a PoolItem naming its prefab, and that is
 * how Push finds the right stack. data holds idle instances per prefab. createdElements lists
 * every instance ever created, in use or not, for PushAll.
 */
using Assets.Code.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dallato
{
    public class PoolItem : MonoBehaviour
    {
        public GameObject prefab;
    }

    public class Pool
    {
        Transform root;

        /// <summary>
        /// Counts across all prefabs, so generated names are unique within one pool.
        /// </summary>
        int createdCount;
        Transform initTransform;
        Dictionary<GameObject, Stack<GameObject>> data = new Dictionary<GameObject, Stack<GameObject>>();
        Dictionary<GameObject, List<GameObject>> createdElements = new Dictionary<GameObject, List<GameObject>>();

        public Pool(Transform root)
        {
            this.root = root;
        }

        public GameObject Pop(GameObject prefab)
        {
            bool isCreated;
            return Pop(prefab, out isCreated);
        }

        public void Alloc(GameObject prefab)
        {
            Push(Create(prefab));
        }

        /// <summary>
        /// Pops before pushing back, so idle instances are reused first and only the shortfall is
        /// created. With 3 idle and count 5, 2 are created and 5 end up idle.
        /// </summary>
        public void Alloc(GameObject prefab, int count)
        {
            List<GameObject> objects = new List<GameObject>(count);

            for (int i = 0; i < count; ++i)
            {
                objects.Add(Pop(prefab));
            }

            for (int i = 0; i < objects.Count; i++)
            {
                Push(objects[i]);
            }
        }

        public GameObject Pop(GameObject prefab, out bool wasCreated)
        {
            EnsurePrefabInternalDataExist(prefab);

            wasCreated = false;
            Stack<GameObject> dataStack = data[prefab];
            List<GameObject> createdElementsList = createdElements[prefab];

            GameObject go = null;
            if (dataStack.Count > 0)
            {
                go = dataStack.Pop();
            }
            else
            {
                go = Create(prefab);
                wasCreated = true;
            }

            // Both reused and new instances are activated here. The parent is left as it is, so a
            // new instance is still under root.
            go.gameObject.SetActive(true);

            return go;
        }

        public void Push(GameObject gameObject)
        {
            var poolItem = gameObject.GetComponent<PoolItem>();
            var prefab = poolItem != null ? poolItem.prefab : null;
            // Objects this pool did not create, or that are already idle, are ignored, so a double
            // push leaves one stack entry; Contains scans the whole stack.
            if (prefab == null || !data.TryGetValue(prefab, out var dataStack) || dataStack.Contains(gameObject))
            {
                return;
            }

            gameObject.SetActive(false);
            gameObject.transform.SetParent(root, false);

            dataStack.Push(gameObject);
        }

        public void PushAll()
        {
            // Includes instances in use; idle ones are skipped by Push's duplicate check.
            createdElements.Values.ForEach(list => list.ForEach(Push));
        }

        GameObject Create(GameObject prefab)
        {
            EnsurePrefabInternalDataExist(prefab);

            var item = UnityEngine.Object.Instantiate(prefab, root);
            item.SetActive(false);
            item.AddComponent<PoolItem>().prefab = prefab;
            item.name = $"{prefab.name}-pool{createdCount}";
            createdElements[prefab].Add(item);
            createdCount++;

            return item;
        }

        void EnsurePrefabInternalDataExist(GameObject prefab)
        {
            if (!data.ContainsKey(prefab))
            {
                data.Add(prefab, new Stack<GameObject>());
            }
            if (!createdElements.ContainsKey(prefab))
            {
                createdElements.Add(prefab, new List<GameObject>());
            }
        }
    }
}
