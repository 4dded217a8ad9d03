using System.Linq;
using Assets.Code.Enums.Duels;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Player;
using Assets.Code.Model.Ranking;
using Tests.Content;
using Xunit;

namespace Tests.Duels
{
    public class RankingAndBoosterTests
    {
        internal static GameSession LoggedIn()
        {
            var session = new GameSession();
            session.LoadBundledContent();
            session.Login(session.LoginReply());
            return session;
        }

        [Fact]
        public void DuelRankingsGlobalThenCountryAndFriendsRankingLoad()
        {
            using (var session = LoggedIn())
            {
                var duels = session.Game.DuelsManager;
                DuelRankingModel ranking = null;
                int replies = 0;
                // With a null model, GetRanking creates one and stores it through the ref.
                duels.GetRanking(ref ranking, DuelRankDownloadModel.GLOBAL, true, model => replies++);
                session.RunFramesUntil(() => replies == 1);

                Assert.Equal(new[] { "Captain Hook", "Reel Queen", "Marlin Joe", "Angler", "Pond Pete" }, ranking.GlobalRanking.Select(e => e.Profile.Name));
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, ranking.GlobalRanking.Select(e => e.Place));
                Assert.Equal((4, 120), (ranking.PlayerRankingEntry.Place, ranking.PlayerRankingEntry.Trophies));
                Assert.Equal(new[] { "Marlin Joe", "Angler" }, ranking.PreviousLeague.Select(e => e.Profile.Name));

                // The country list (the player's, IR) is added; the global one stays.
                DuelRankingModel same = ranking;
                // With a model already in place, the country list is filled into that same object
                // rather than a new one.
                duels.GetRanking(ref ranking, DuelRankDownloadModel.COUNTRY, false, model => replies++);
                session.RunFramesUntil(() => replies == 2);
                Assert.Same(same, ranking);
                Assert.Equal(new[] { "Marlin Joe", "Angler", "Pond Pete" }, ranking.CountryRanking.Select(e => e.Profile.Name));
                Assert.Equal(2, ranking.PlayerLocalRankingEntry.Place);
                // The global list and the previous league keep their counts after the country
                // request.
                Assert.Equal(5, ranking.GlobalRanking.Count);
                Assert.Equal(2, ranking.PreviousLeague.Count);

                FriendsRankingModel friends = null;
                duels.GetFriendsRanking(model => friends = model);
                session.RunFramesUntil(() => friends != null);
                Assert.Equal(new[] { "Captain Hook", "Angler", "Pond Pete" }, friends.FriendsRanking.Select(e => e.Profile.Name));
                Assert.Equal(2, friends.PlayerRankingPlace.Place);
            }
        }

        [Fact]
        public void ATimedBoosterOpensAndIsClaimedOnlyOnceOpenOrAtOnceForItsPrice()
        {
            using (var session = LoggedIn())
            {
                var duels = session.Game.DuelsManager;
                TimedBoosterInfoModel boosters = session.Game.PlayerManager.Player.TimedBoosters;
                // Opens the booster in slot 0.
                duels.OpenTimedBooster(0);
                session.RunFramesUntil(() => boosters.OpeningBooster != null);
                Assert.Equal("chest_silver", boosters.OpeningBooster.Id);
                // The range allows for the few seconds that may pass between opening the booster
                // and this check.
                Assert.InRange(boosters.OpeningBooster.TimeToOpenBooster, 3590, 3600);
                Assert.False(boosters.OpeningBooster.CanBeClaimed);

                // Its hour has not passed: no reward, still opening.
                ClaimableRewardModel reward = null;
                int updates = 0;
                boosters.update += () => updates++;
                // The booster is still closed, so no reward arrives; the update event is the only
                // sign the reply came.
                duels.ClaimTimeBooster(model => reward = model);
                session.RunFramesUntil(() => updates > 0);
                Assert.Null(reward);
                Assert.Equal(0, boosters.OpeningBooster.Index);

                // Naming the slot claims the booster at once for its price, even though its hour
                // has not passed.
                duels.ClaimTimeBooster(0, model => reward = model);
                session.RunFramesUntil(() => reward != null);
                Assert.Equal("chest_silver", reward.TimedBooster.Id);
                Assert.Null(boosters.OpeningBooster);
                // Once claimed, the slot holds an empty booster and nothing is left opening.
                Assert.True(boosters.Boosters[0].IsNull);
            }
        }

        [Fact]
        public void TheDuelBoosterIsClaimedForItsAnchors()
        {
            using (var session = LoggedIn())
            {
                DuelBoosterInfoModel info = session.Game.DuelBoosterManager.DuelBoosterInfoModel;
                // The booster info arrives after login, so the test waits for it before claiming.
                session.RunFramesUntil(() => info.Amount == 1);
                Assert.True(info.IsReadyToClaim);

                ClaimableRewardModel reward = null;
                session.Game.DuelBoosterManager.ClaimDuelBooster(model => reward = model);
                session.RunFramesUntil(() => reward != null);
                Assert.Equal("reward_booster", reward.Reward.Id);
                // Claiming resets the amount, the earned anchors and the ready flag together.
                Assert.Equal((0, 0, false), (info.Amount, info.EarnedAnchors, info.IsReadyToClaim));
            }
        }
    }
}
