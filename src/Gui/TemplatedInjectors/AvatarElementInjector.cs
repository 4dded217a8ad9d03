/*
 * Templated injector for AvatarElement that adds no members or setup logic.
 */
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class AvatarElementInjector : TemplatedInjector<Assets.Code.View.Elements.AvatarElement> { }
}
