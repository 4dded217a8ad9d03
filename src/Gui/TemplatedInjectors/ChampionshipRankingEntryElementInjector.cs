/*
 * Configures a championship ranking row with two inspector flags, applied after base
 * initialisation. One allows tapping the player (default true), the other enables a green
 * highlight on the local player (default false). Entry models are forwarded through the ISetupable
 * Setup.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Utils;
using Assets.Code.Enums;
using Assets.Code.Model.Championship;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class ChampionshipRankingEntryElementInjector : TemplatedInjector<Assets.Code.View.Elements.ChampionshipRankingEntryElement>, Dallato::ISetupable<ChampionshipRankingEntryModel>
    {
        [SerializeField]
        private bool allowTapPlayer = true;

        [SerializeField]
        private bool showGreenHighlightOnMe = false;

        /// <summary>
        /// Setup forwards the data only; the two flags are applied once in InitInstance, not on
        /// each Setup.
        /// </summary>
        public void Setup(ChampionshipRankingEntryModel data)
        {
            Component.Setup(data);
        }

        protected override void InitInstance()
        {
			base.InitInstance();
			Component.AllowTapPlayer(allowTapPlayer);
			Component.SetShowGreenHighlightOnMe(showGreenHighlightOnMe);
		}
    }
}
