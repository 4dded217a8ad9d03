/*
 * Templated injector specialised for a Unity Animator, with no behaviour of its own.
 */
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class AnimatorInjector : TemplatedInjector<Animator> { }
}
