/*
 * Templated injector for BasicRodProperties that adds no members or setup logic.
 */
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class BasicRodPropertiesInjector : TemplatedInjector<Assets.Code.View.Elements.Gear.BasicRodProperties> { }
}
