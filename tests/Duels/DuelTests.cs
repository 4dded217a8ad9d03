using System.Linq;
using Assets.Code.Managers.DuelsManager;
using Assets.Code.Model.Duels;
using Tests.Content;
using Xunit;

namespace Tests.Duels
{
    /// <summary>A duel against the game server stand-in's bot, from matching to the finish.</summary>
    public class DuelTests
    {
        /// <summary>Logged in, with the server's duel timing in whole seconds: the opponent found and the duel started at once.</summary>
        internal static GameSession LoggedIn(float duelTime, float statusInterval)
        {
            var session = new GameSession();
            // With zero matching and choosing times, the opponent is found and the duel starts
            // without waiting.
            session.Server.Duels.MatchingTime = 0;
            session.Server.Duels.TimeForChoose = 0;
            session.Server.Duels.DuelTime = duelTime;
            session.Server.Duels.StatusInterval = statusInterval;
            session.LoadBundledContent();
            session.Login(session.LoginReply());
            return session;
        }

        [Fact]
        public void MatchingStartsTheDuelWithBothPlayersTheFisherysFishAndThePlayersLures()
        {
            using (var session = LoggedIn(60, 30))
            {
                DuelsManager duels = session.Game.DuelsManager;
                bool started = false, locked = false;
                duels.matchStarted += () => started = true;
                duels.StartMatching(() => locked = true);
                session.RunFramesUntil(() => started && duels.Model != null);

                // A match that succeeds never calls the callback passed to StartMatching.
                Assert.False(locked);
                // The opponent with trophies nearest the player's, in the last fishery the player's level opens.
                Assert.Equal(("Marlin Joe", "lake"), (duels.InitModel.Opponent.Name, duels.InitModel.FisheryModel.Id));
                Assert.Equal(new[] { "pike", "carp" }, duels.InitModel.Fish.Select(f => f.Fish.Id));

                DuelModel duel = duels.Model;
                Assert.Equal(DuelState.IN_PROGRESS, duel.State);
                // The duel holds the player's own profile object, not a copy of it.
                Assert.Same(session.Game.PlayerManager.Player.Profile, duel.Player.Profile);
                Assert.Same(duels.InitModel.Opponent, duel.Opponent.Profile);
                Assert.Equal("lake", duel.FisheryModel.Id);
                Assert.Equal(new[] { "pike", "carp" }, duel.Fish.Select(f => f.Id));
                Assert.Equal(new[] { "pike_lure", "carp_lure" }, duel.FishLures.Select(l => l.Id));
                // The player's lures show their level from 1; the opponent's levels come from 0 and are shifted alike.
                Assert.Equal(new[] { 1, 2 }, new[] { "pike", "carp" }.Select(duel.Player.GetLureLevel));
                Assert.Equal(new[] { 2, 1 }, new[] { "pike", "carp" }.Select(duel.Opponent.GetLureLevel));
            }
        }

        [Fact]
        public void StatusMessagesUpdateTheScoresTheOpponentsActionsAndTheChat()
        {
            // A three-second duel with a status every second, so the bot's first two ticks arrive
            // while it is still in progress.
            using (var session = LoggedIn(3, 1))
            {
                DuelsManager duels = session.Game.DuelsManager;
                duels.StartMatching(() => { });
                session.RunFramesUntil(() => duels.Model != null);
                DuelModel duel = duels.Model;
                int chats = 0;
                duel.Chat.chatFromOpponentArrived.Add(() => chats++);
                // The bot catches a pike for 80 on the first tick and says hello on the second.
                session.RunFramesUntil(() => chats == 1);

                Assert.Equal(DuelState.IN_PROGRESS, duel.State);
                Assert.Equal((80, 80, 0), (duel.Opponent.GetPoints("pike"), duel.Opponent.Score, duel.Player.Score));
                Assert.Equal(2f, duel.FullDuelTime);
                Assert.Equal(1, duel.LifeTime);
                Assert.Equal("chat_hello", duel.Chat.PopOpponentChat().Id);
                // Once the single chat has been taken, PopOpponentChat returns null.
                Assert.Null(duel.Chat.PopOpponentChat());

                OpponentFishingAction caught = duel.OpponentAction.PopAction();
                Assert.Equal((true, "pike", 80), (caught.Success, caught.Fish.Id, caught.Points));
                Assert.Equal("+12.5%", caught.Bonuses.Single().Value);
            }
        }

        [Fact]
        public void TheDuelFinishesWithTheResultTheServerComputed()
        {
            // A one-second duel finishes on its first status, after the bot's only catch.
            using (var session = LoggedIn(1, 1))
            {
                DuelsManager duels = session.Game.DuelsManager;
                duels.StartMatching(() => { });
                session.RunFramesUntil(() => duels.Model != null && duels.Model.State == DuelState.FINISHED);

                DuelModel duel = duels.Model;
                DuelFinishModel finish = duel.DuelFinish;
                // The bot's pike for 80 against nothing: a loss, 20 trophies off 120, still in the bronze league.
                Assert.Equal(DuelWinningStatus.OPPONENT_WINNING, finish.Result);
                Assert.Equal((120, 100, -20), (finish.PreviousThropies, finish.FinishThropies, finish.GainTrophies));
                Assert.Equal(("league_bronze", "league_bronze"), (finish.PreviousLeague.Id, finish.FinishLeague.Id));
                Assert.Equal((0, 10u, true), (finish.EarnedAnchors, finish.ScReward, finish.AgainstBot));
                Assert.Null(finish.Booster);
                Assert.Equal((80, 0), (duel.Opponent.Score, duel.Player.Score));
                // The player's perks in the duel are the equipment's own perks object.
                Assert.Same(session.Game.PlayerManager.Player.Equipment.ExtendedGearModel.Perks, duel.Player.Perks);
                // A duel that finishes normally leaves no reconnect pending.
                Assert.Equal(ReconnectState.None, duels.Reconnect);
            }
        }
    }
}
