/*
 * Binds AchievementStarElement to the generic templated injector and adds no configuration or
 * setup of its own.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Utils;
using Assets.Code.Enums;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class AchievementStarElementInjector : TemplatedInjector<Assets.Code.View.Elements.AchievementStarElement> { }
}
