// Stand-in for the Unity engine (Component): not the engine itself, only what the project calls.
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;

        public Transform transform => owner.transform;

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T[] GetComponents<T>() => owner.GetComponents<T>();

        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();

        public T GetComponentInChildren<T>(bool includeInactive) => owner.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive) => owner.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();

        public new string name => owner.name;
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && owner.activeInHierarchy && mb.awoken)
                {
                    if (value) mb.CallMessage("OnEnable");
                    else mb.CallMessage("OnDisable");
                }
            }
        }

        /// <summary>
        /// This is internal in this stub, while Unity's Behaviour.isActiveAndEnabled is public.
        /// </summary>
        internal bool isActiveAndEnabled => isEnabled && owner.activeInHierarchy;
    }
}
