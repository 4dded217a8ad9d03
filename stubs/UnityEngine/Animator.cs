// Stand-in for the Unity engine (Animator, AnimatorStateInfo, StateMachineBehaviour): not the engine itself, only what
// the project calls. No animation is played: animator controllers, like prefabs, are not written here, so an animator
// has no states; a state behaviour asked for is a blank one of its own, which no state ever enters or exits. The
// triggers set on it are kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly HashSet<int> triggers = new HashSet<int>();
        private readonly Dictionary<Type, StateMachineBehaviour> behaviours = new Dictionary<Type, StateMachineBehaviour>();

        /// <summary>The hash the engine gives a state or parameter name: the CRC-32 of its UTF-8 bytes.</summary>
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in System.Text.Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int i = 0; i < 8; i++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        public void SetBool(string name, bool value) { }

        public void SetBool(int id, bool value) { }

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void SetTrigger(int id) => triggers.Add(id);

        /// <summary>The behaviours of type T on the controller's states: the blank one GetBehaviour gives.</summary>
        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new[] { GetBehaviour<T>() };

        /// <summary>The behaviour of type T on the controller's states: a blank one, made once for this animator.</summary>
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            if (!behaviours.TryGetValue(typeof(T), out var behaviour))
            {
                behaviours[typeof(T)] = behaviour = (T)Activator.CreateInstance(typeof(T), true);
            }
            return (T)behaviour;
        }
    }

    public struct AnimatorStateInfo
    {
        public int shortNameHash { get; }
    }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
