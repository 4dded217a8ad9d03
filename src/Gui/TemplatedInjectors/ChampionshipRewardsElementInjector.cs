/*
 * Implements ISetupable for championship rewards by passing each ChampionshipRewardModel unchanged
 * to the wrapped rewards element.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Utils;
using Assets.Code.Enums;
using Assets.Code.Model.Championship;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class ChampionshipRewardsElementInjector : TemplatedInjector<Assets.Code.View.Elements.ChampionshipRewardsElement>, Dallato::ISetupable<ChampionshipRewardModel>
    {
        public void Setup(ChampionshipRewardModel data)
        {
            Component.Setup(data);
        }
    }
}
