/*
 * Templated injector for the ChooseFisheryPanel panel; the file adds no members or setup logic.
 */
using UnityEngine;
using Dallato = global::Dallato;
using Assets.Code.Controllers;
using Assets.Code.Model.Content.Item;
using View = Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class ChooseFisheryPanelInjector : TemplatedInjector<Assets.Code.View.Panels.ChooseFisheryPanel> { }
}
