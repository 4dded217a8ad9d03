using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using Xunit;

namespace Tests.Proto
{
    public class ProtoUtilsTests
    {
        [Fact]
        public void ContentModelBytesDecodeBackIntoTheTablesWithOptionalAndDefaultFieldsKept()
        {
            var model = new GameModelCoreMsg();
            model.settingsTable.Add(new SettingsMsg { rateUsReward = "rate_us", minigameDamage = 1.5f });
            var lure = new LureMsg { id = "lure_1", rank = "RARE" };
            lure.listOfUpgrades.AddRange(new[] { "up_1", "up_2" });
            model.lureTable.Add(lure);
            model.leagueTable.Add(new LeagueMsg { id = "league_1", minimalFishery = "florida", pointRange = new MinMaxMsg { min = 0, max = 500 } });
            // league_2 leaves its optional fields unset, to check how absent values decode.
            model.leagueTable.Add(new LeagueMsg { id = "league_2" });
            // defaultPack is never set, so it is left out of the bytes.
            model.rewardTable.Add(new RewardMsg { id = "reward_1" });

            // A round trip: encoded to bytes and decoded into a new model.
            var decoded = ProtoUtils.EncodeMessage(model).DecodeMessage<GameModelCoreMsg>();

            Assert.Equal("rate_us", decoded.settingsTable[0].rateUsReward);
            Assert.Equal(1.5f, decoded.settingsTable[0].minigameDamage);
            Assert.Equal(new[] { "up_1", "up_2" }, decoded.lureTable[0].listOfUpgrades);
            // The Specified flag survives because the value was assigned before encoding.
            Assert.True(decoded.leagueTable[0].minimalFisherySpecified);
            Assert.Equal("florida", decoded.leagueTable[0].minimalFishery);
            Assert.Equal(500f, decoded.leagueTable[0].pointRange.max);
            // The content code reads an absent optional as "not specified" and an absent string as "".
            Assert.False(decoded.leagueTable[1].minimalFisherySpecified);
            Assert.Null(decoded.leagueTable[1].pointRange);
            Assert.Equal("", decoded.rewardTable[0].defaultPack);
        }
    }
}
