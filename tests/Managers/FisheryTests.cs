using System.Collections.Generic;
using Assets.Code.Managers;
using Assets.Code.Model.Player;
using Tests.Content;
using Xunit;

namespace Tests.Managers
{
    public class FisheryTests
    {
        [Fact]
        public void OnceThePlayerIsKnownTheLastUnlockedFisheryIsLoadedAsTheCurrentOneWithThePlayersGearAndTheChangeIsToldOnce()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                FisheryManager fisheries = session.Game.FisheryManager;
                var told = new List<FisheryModel>();
                // Records the current fishery at each change. This checks both which fishery was
                // loaded and how many times the change was told.
                fisheries.currentFisheryChangedEvent += () => told.Add(fisheries.CurrentFisheryModel);

                session.Login(session.LoginReply());

                FisheryModel current = Assert.Single(told);
                Assert.Same(fisheries.LastUnlockedFishery, current);
                // Same, not Equal: the fishery holds the backpack's own gear object.
                Assert.Same(session.Game.PlayerManager.Player.Backpack.GetExtendedGear(current.Content.ExtendedGear.Id), current.ExtendedGearModel);

                // Logging in again to the same fishery changes nothing.
                session.Login(session.LoginReply());
                // The fishery is unchanged, so no second event is raised.
                Assert.Single(told);
            }
        }
    }
}
