/*
 * Exposes an ISetupable entry point that takes an achievement model and passes it unchanged to the
 * wrapped AchievementSlotElement component.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Utils;
using Assets.Code.Enums;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class AchievementSlotElementInjector : TemplatedInjector<Assets.Code.View.Elements.AchievementSlotElement>, Dallato::ISetupable<Model.Quest.AchievementModel>
    {
        public void Setup(Model.Quest.AchievementModel achievementModel)
        {
            Component.Setup(achievementModel);
        }
    }
}
