/*
 * Keeps at most one instance of each SharedWindow type. Each is loaded from Resources by a path
 * looked up under the type's full name and parented under the WINDOW layer. When the top window
 * changes, every shared window is first shown or hidden according to AcceptWindow, and only then
 * notified.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Utils;
using Assets.Code.Utils.SerializableDictionaries;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
    public class SharedWindowManager : MonoBehaviour
    {
        private static SharedWindowManager instance;
        private static bool instanceInitialized;

        #pragma warning disable 0169, 0414
        [SerializeField] private StringStringSortedDictionary windowPaths;

        /// <summary>
        /// Searches the scene only once; the flag stops repeated FindObjectOfType calls even when
        /// the search found nothing and returned null.
        /// </summary>
        public static SharedWindowManager Instance
        {
            get
            {
                if (!instanceInitialized)
                {
                    instance = FindObjectOfType<SharedWindowManager>();
                    instanceInitialized = true;
                }
                return instance;
            }
        }

        private readonly List<SharedWindow> createdWindows = new List<SharedWindow>(8);
        private Transform layerTransform;

        private void Awake()
        {
            layerTransform = GameObject.FindWithTag(WindowLayerUtils.GetWindowLayerTag(WindowLayer.WINDOW)).transform;

            instance = this;
            instanceInitialized = true;
        }

        /// <summary>
        /// Clearing the flag lets a later Instance access search the scene again.
        /// </summary>
        private void OnDestroy()
        {
            instance = null;
            instanceInitialized = false;
        }

        /// <summary>
        /// Does nothing if a window of this type already exists; otherwise it instantiates the
        /// prefab at the configured path and revalidates its Widget hierarchy.
        /// </summary>
        public void Create<T>() where T : SharedWindow
        {
            var window = Get<T>();
            if (window != null)
            {
                return;
            }
            window = Instantiate(Resources.Load<T>(windowPaths[typeof(T).FullName]), layerTransform, false);

            createdWindows.Add(window);
            window.GetComponent<Widget>().RevalidateHierarchy();
        }

        public T Get<T>() where T : SharedWindow
        {
            // Returns the first created window assignable to T, so an instance of a subclass also
            // satisfies a query for its base type.
            return createdWindows.FirstOrDefault(w => w is T) as T;
        }

        public void Destroy<T>() where T : SharedWindow
        {
            var window = Get<T>();
            if (window == null)
            {
                return;
            }

            createdWindows.Remove(window);
            Destroy(window.gameObject);
        }

        public bool IsCreated<T>() where T : SharedWindow
        {
            return Get<T>() != null;
        }

        public void OnTopWindowChanged(Window window)
        {
            // The activation pass runs over every shared window before any of them gets the change
            // callback.
            createdWindows.ForEach(w =>
            {
                w.gameObject.SetActive(w.AcceptWindow(window));
            });

            createdWindows.ForEach(w =>
            {
                w.OnTopWindowChanged(window);
            });
        }
     }
 }
