using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Player;
using Xunit;

namespace Tests.Content
{
    public class PlayerModelTests
    {
        [Fact]
        public void TheLoginReplyBuildsThePlayerWhoseBackpackAnswersForRodsLuresBoostersAndBuffs()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();

                session.Game.PlayerManager.OnLoginReply(session.LoginReply());

                PlayerModel player = session.Game.PlayerManager.Player;
                BackpackModel backpack = player.Backpack;
                // Rod 7 is at level 2, and that level's asset gives the bundle gear/rod_lake_2.
                RodModel rod = backpack.GetRod(7);
                Assert.Equal(("rod_lake", 2, "gear/rod_lake_2"), (rod.Id, rod.CurrentLevel.Value, rod.CurrentLevel.AssetModel.BundleName));
                Assert.Equal(new[] { "tag_prop_dps" }, rod.GetProperty("prop_dps").Tags);
                Assert.Same(rod, backpack.GetEquippedRod("gear_basic"));

                LureModel pike = backpack.GetLure("pike_lure");
                // Amount 3, new, equipped and upgradeable all at once.
                Assert.Equal((3, true, true, true), (pike.Amount, pike.IsNew, pike.IsEquipped, pike.IsUpgradeable));
                Assert.Same(rod, player.Equipment.EquippedRod);
                // catfish_lure is locked while pike_lure is not.
                Assert.True(backpack.GetLure("catfish_lure").LureLock.Locked);
                Assert.False(pike.LureLock.Locked);
                // One new lure and one lure ready for fusion.
                Assert.Equal((1, 1), (backpack.NewLureCountModel.Amount, backpack.LureFusionCountModel.Amount));

                // Two boosters for the lake and one for the river; the lake ranks higher.
                BoosterModel booster = backpack.GetBooster("booster_wood");
                // Amounts add up over fisheries, 2 + 1 = 3, and LastFishery is the higher-ranked
                // lake.
                Assert.Equal((3, "lake"), (booster.Amount, booster.LastFishery.Id));
                Assert.Equal(3, backpack.BoosterCountModel.Amount);

                BuffModel sonar = backpack.GetBuff("sonar");
                Assert.Equal((4, true), (sonar.Amount, sonar.IsEquipped));
                Assert.Same(sonar, player.Equipment.GetBuffForType(BuffType.SONAR));
                // The gear's single perk adds 0.1 to fish weight.
                Assert.Equal(0.1f, player.Equipment.ExtendedGearModel.Perks.Single().GetEffect(ExtendedGearPerkEffectType.GPE_FISH_WEIGHT).Value);
            }
        }
    }
}
