/*
 * Checks how the clan event and short event managers turn the test server's event data into
 * models. Each test starts a logged-in session, adds contributions to the server's event store
 * with AddContribution, and then calls a manager's Refresh through ClanGame.Run. Run keeps running
 * frames until the refresh callback fires, so the asserts that follow see the finished update. The
 * clan test checks that a second refresh changes the event already listed and does not rebuild it.
 * The short event test checks that a threshold gain is detected, that it can be cleared, and that
 * a threshold's reward can be claimed only once.
 */
using System.Linq;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Events;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Events.ShortEvents;
using Tests.Content;
using Xunit;

namespace Tests.Clans
{
    public class EventManagerTests
    {
        [Fact]
        public void ClanEventsRefreshIntoModelsWithGoalsIntervalsAndThePlayersProgress()
        {
            using (GameSession session = ClanGame.Start())
            {
                var game = session.Game;
                int listChanges = 0;
                // The handler is subscribed before Join, because the refresh that Join makes is
                // the one that first lists the clan cup.
                game.ClanEventManager.eventListChanged += () => listChanges++;
                // The clan's refresh, as the join makes it, brings its events.
                ClanGame.Join(session);
                // The join's refresh raised the list change once, for the event it added.
                Assert.Equal(1, listChanges);
                session.Server.Events.AddContribution(game.PlayerManager.PlayerId, "clan_cup", "goal_pike", 3);
                ClanGame.Run(session, game.ClanEventManager.Refresh);

                // A refresh that only changes progress on an event already listed leaves the count
                // at 1.
                Assert.Equal(1, listChanges);
                ClanEventModel clanCup = Assert.Single(game.ClanEventManager.AllEvents);
                Assert.Same(clanCup, game.ClanEventManager.MainEvent);
                Assert.Equal((EventState.Active, "clan_cup", 95), (clanCup.Status.State, clanCup.TitleId, clanCup.Score));
                ClanEventIntervalModel day = Assert.Single(clanCup.Intervals);
                Assert.Equal(EventIntervalStatus.ACTIVE, day.Status);
                ClanEventGoalModel pike = day.Goals.Single(g => g.Id == "goal_pike");
                ClanEventGoalModel duel = day.Goals.Single(g => g.Id == "goal_duel");
                // Marta 4, Jonas 2 and the player 3 pike, 10 points each; Jonas's 7 duels count up to the member limit of 5.
                Assert.Equal((9, 3, "90", "30", false), (pike.ClanContributions, pike.PlayerContributions, pike.ClanScoreText, pike.PlayerScoreText, pike.IsFinished));
                // Places follow the pike contribution counts, highest first: Marta 4, the player
                // 3, Jonas 2.
                Assert.Equal(new[] { ("Marta", 1), ("Player 1", 2), ("Jonas", 3) }, pike.Ranking.Select(r => (r.Player.Name, r.Place)));
                Assert.Equal(5, duel.ClanContributions);
                // The pike goal has a clan limit only, the duel goal a member limit only.
                Assert.Equal((true, false, false, true), (pike.HasClanContributionLimit, pike.HasPlayerContributionLimit, duel.HasClanContributionLimit, duel.HasPlayerContributionLimit));
                Assert.Equal(new[] { ("Marta", 40f, 1), ("Player 1", 30f, 2), ("Jonas", 25f, 3) }, clanCup.MemberProgress.Select(p => (p.Player.Name, p.Score, p.Place)));
                // MyProgress is the logged-in player's own entry, marked IsMe, and its 30 points
                // match the player's pike score text.
                Assert.True(clanCup.MyProgress.IsMe);
                Assert.Equal(30f, clanCup.MyProgress.Score);
                // The clans of the wood league: Open Waters 95 points, Silent Lake 90.
                Assert.Equal(new[] { ("Open Waters", 1, 30, true), ("Silent Lake", 2, 20, false) },
                    clanCup.ClanRanking.Select(c => (c.Clan.Name, c.Place, c.PrestigePointsRewardForPlace, c.IsMyClan)));
                // The ranking entry holds the same ClanModel instance that ClanManager keeps, not
                // a copy of it.
                Assert.Same(game.ClanManager.MyClanModel, clanCup.MyClanInRanking.Clan);

                // The same event is updated in place; the list stays.
                session.Server.Events.AddContribution(game.PlayerManager.PlayerId, "clan_cup", "goal_pike", 1);
                ClanGame.Run(session, game.ClanEventManager.Refresh);
                Assert.Same(clanCup, Assert.Single(game.ClanEventManager.AllEvents));
                // The pike goal object taken before this refresh now reads 10 (9 + 1), which shows
                // the goal was updated in place.
                Assert.Equal((1, 10), (listChanges, pike.ClanContributions));
            }
        }

        [Fact]
        public void ShortEventsRefreshWithTheirProgressAndAReachedThresholdsRewardIsClaimedOnce()
        {
            using (GameSession session = ClanGame.Start())
            {
                var game = session.Game;
                // Contributions are recorded on the server under this player id, so they come back
                // as the player's own progress.
                int player = game.PlayerManager.PlayerId;
                session.Server.Events.AddContribution(player, "weekly_cup", "goal_catch_pike", 8);
                ClanGame.Run(session, game.ShortEventManager.Refresh);

                ShortEventModel weekly = Assert.Single(game.ShortEventManager.AllEvents);
                // 8 pike catches give 80 points, 10 per catch.
                Assert.Equal(("weekly_cup", "week_1", 80), (weekly.Id.EventId, weekly.Id.InstanceId, weekly.Points));
                Assert.Equal(new[] { ("week_day_1", EventIntervalStatus.ACTIVE), ("week_day_2", EventIntervalStatus.NEXT_UNLOCKED) },
                    weekly.Intervals.Select(i => (i.Id, i.Status)));
                Assert.Equal(8, weekly.Intervals[0].Goals.Single(g => g.Id == "goal_catch_pike").Contributions);
                // The first refresh, which only loads the event, is not reported as a progress
                // change.
                Assert.False(game.ShortEventManager.AnyEventChanged);
                // 80 points reach no threshold yet, so nothing can be claimed.
                Assert.Empty(weekly.ClaimableThresholds);

                // Opening 5 boosters finishes the booster goal (limit 5): 100 more points reach the silver threshold.
                session.Server.Events.AddContribution(player, "weekly_cup", "goal_open_booster", 6);
                ClanGame.Run(session, game.ShortEventManager.Refresh);
                // Six boosters were contributed, but only 5 count against the goal's limit.
                ShortEventGoalModel boosters = weekly.Intervals[0].Goals.Single(g => g.Id == "goal_open_booster");
                Assert.True(boosters.IsFinished);
                // 80 + 100 for the finished booster goal = 180.
                Assert.Equal(180, weekly.Points);
                Assert.True(game.ShortEventManager.AnyEventChanged);
                Assert.Equal((ShortEventProgressChange.ThresholdGain, "threshold_silver"), (weekly.ProgressChange, weekly.LastChangedThreshold.Id));
                // Clearing the details resets AnyEventChanged, so the next refresh starts from a
                // clean flag.
                game.ShortEventManager.ClearProgressChangedDetails();
                Assert.False(game.ShortEventManager.AnyEventChanged);

                var silver = Assert.Single(weekly.ClaimableThresholds);
                ClaimableRewardModel reward = null;
                // The claim answers through its callback, so frames are run until the reward
                // arrives.
                game.ShortEventManager.ClaimReward(weekly, silver, r => reward = r);
                session.RunFramesUntil(() => reward != null);
                // The claimed reward resolves to the same object held in the content model.
                Assert.Same(game.content.GetReward("reward_small"), reward.Reward);
                Assert.Empty(weekly.ClaimableThresholds);

                // The server keeps it claimed: a second claim gives nothing, and a refresh still shows it claimed.
                int claims = 0;
                // The callback only counts calls. The refresh after it keeps frames running while
                // claims is still checked to be 0.
                game.ShortEventManager.ClaimReward(weekly, silver, r => claims++);
                ClanGame.Run(session, game.ShortEventManager.Refresh);
                Assert.Equal(0, claims);
                Assert.True(weekly.IsClaimed(silver));
            }
        }
    }
}
