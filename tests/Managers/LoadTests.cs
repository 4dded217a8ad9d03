using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Ranking;
using Xunit;

namespace Tests.Managers
{
    /// <summary>Challenge status, championship progress and fish ranking records load from the server.</summary>
    public class LoadTests : LoggedInGame
    {
        [Fact]
        public void ChampionshipProgressLoadsOnceThePlayerIsLoggedIn()
        {
            var progress = game.ChampionshipManager.ChampionshipProgress;
            // Place stays 0 until the progress reply has been applied.
            session.RunFramesUntil(() => progress.Place != 0);

            Assert.Equal((4, 1250, 86400), (progress.Place, progress.Score, progress.SecondsLeft));
            Assert.Equal(new[] { (1, 1), (2, 10) }, progress.Rewards.Rewards.Select(r => (r.MinPlace, r.MaxPlace)));
        }

        [Fact]
        public void TheChallengeStatusIsGivenAsKnownAndAskedAnewToJoin()
        {
            var statuses = new List<ChallengeStatusModel>();
            var received = new List<ChallengeStatusModel>();
            game.ChallengesManager.statusReceived += received.Add;

            // The first call asks the server, and its reply raises statusReceived.
            game.ChallengesManager.GetCurrentStatus(statuses.Add, checkAutoLogin: false);
            session.RunFramesUntil(() => statuses.Count == 1);
            // Once a status is known, it is given back at once, before any frame, and
            // statusReceived is not raised.
            game.ChallengesManager.GetCurrentStatus(statuses.Add, checkAutoLogin: false);
            Assert.Equal(2, statuses.Count);
            // checkAutoLogin: true asks the server anew. That reply has the player joined.
            game.ChallengesManager.GetCurrentStatus(statuses.Add, checkAutoLogin: true);
            session.RunFramesUntil(() => statuses.Count == 3);

            Assert.Same(statuses[0], statuses[1]);
            // Only the two server replies were raised, not the answer given from the known status.
            Assert.Equal(new[] { (ChallengeStatusReply.State.ACTIVE, false), (ChallengeStatusReply.State.ACTIVE, true) }, received.Select(s => (s.State, s.Joined)));
            Assert.Same(statuses[2], game.ChallengesManager.Status);
        }

        [Fact]
        public void TheStatusTaskAsksAgainAtTheLiveIntervalUntilPaused()
        {
            int received = 0;
            game.ChallengesManager.statusReceived += status => received++;
            game.ChallengesManager.GetCurrentStatus(status => { }, checkAutoLogin: true);
            session.RunFramesUntil(() => received == 1);

            // A second call while the task runs adds no request: after 1 s more, the count is
            // still 2.
            game.ChallengesManager.SendStatusRequestTask();
            game.ChallengesManager.SendStatusRequestTask();
            session.RunFramesUntil(() => received == 2);
            RunFramesFor(1);
            Assert.Equal(2, received);
            // The next request comes within the live interval. After Pause, none comes in 6 s.
            session.RunFramesUntil(() => received == 3, seconds: 6);
            game.ChallengesManager.Pause();
            RunFramesFor(6);

            Assert.Equal(3, received);
        }

        [Fact]
        public void FishRecordsLoadForTheFishAskedFor()
        {
            FishRankingModel ranking = null;
            game.FishRankingManager.GetRecords(new[] { "pike", "carp" }, model => ranking = model);
            session.RunFramesUntil(() => ranking != null);

            // Records come back in the order the fish were asked for.
            Assert.Equal(new[] { ("pike", "Marlin", 4.2f), ("carp", "Angler", 2.5f) }, ranking.Records.Select(r => (r.Fish.Fish.Id, r.PlayerName, r.Fish.Weight)));
        }
    }
}
