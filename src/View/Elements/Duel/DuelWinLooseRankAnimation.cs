using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Duels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
    /// <summary>
    /// The player's trophies and league on the duel summary: shown as they were before the duel, then counted to what
    /// the duel left them at, after which the league they reach shows.
    /// </summary>
    public class DuelWinLooseRankAnimation : MonoBehaviour
    {
        [SerializeField] private TextContent trophies;
        [SerializeField] private AssetBundleSpriteQuadContent leagueIcon;
        [SerializeField] private LockitTextContent leagueName;
        [SerializeField] private float countTime = 1f;

        private DuelFinishModel finish;
        private LeagueContentModel leagueAfterFinish;

        public void Setup(DuelModel duel, LeagueContentModel leagueAfterPrevious, LeagueContentModel leagueAfterFinish)
        {
            finish = duel.DuelFinish;
            this.leagueAfterFinish = leagueAfterFinish;
            trophies.Text = finish.PreviousThropies.ToString();
            ShowLeague(leagueAfterPrevious);
        }

        public void Animate()
        {
            TweenManager.Main.Add(gameObject, () => ShowLeague(leagueAfterFinish),
                new UserParameterTween(finish.PreviousThropies, finish.FinishThropies, countTime,
                    value => trophies.Text = Mathf.RoundToInt(value).ToString()));
        }

        private void ShowLeague(LeagueContentModel league)
        {
            leagueIcon.AssetBundleEntryModel = league.SmallIcon;
            leagueName.Text = league.TranslationId;
        }
    }
}
