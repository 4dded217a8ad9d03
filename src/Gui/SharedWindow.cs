/*
 * An overlay window kept by SharedWindowManager, which shows it only while the top window carries
 * every tag listed in requiredWindowTags.
 */
using System.Collections.Generic;
using System.Linq;
using Dallato;
using Dallato.Input;
using UnityEngine;

namespace Assets.Code.Gui
{
    [RequireComponent(typeof(Widget))]
    [RequireComponent(typeof(GestureFilter))]
    public class SharedWindow : MonoBehaviour
    {
        #pragma warning disable 0169, 0414
        [SerializeField] private List<WindowTag> requiredWindowTags;

        /// <summary>
        /// All returns true for an empty list, so a shared window with no required tags accepts
        /// every window.
        /// </summary>
        public virtual bool AcceptWindow(Window window)
        {
            return requiredWindowTags.All(window.HasTag);
        }

        public virtual void OnTopWindowChanged(Window window) { }

        public void Ping() { }
    }
}
