/*
 * Checks how the content manager builds a ContentModel from the bundled model bytes and from a
 * VCDiff patch applied to them. The patch tests decode the bundled GameModelCoreMsg, change some
 * fields, encode it again and make a patch from the old bytes to the new ones.
 * SetupWithContentReply then takes the patch together with a hash from
 * GameServer.Content.ComputeHash. A matching hash gives the new content. A hash that does not
 * match must throw and leave the current content untouched. The translation test installs a Lockit
 * table and resets it in finally, because Lockit's setup is static and other tests would otherwise
 * see it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Events.ShortEvents;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests.Content
{
    public class ContentManagerTests
    {
        /// <summary>
        /// The file is read from the build output's Resources folder, the same folder
        /// Resources.Root uses when UNITY_RESOURCES_PATH is unset. It is read again on every
        /// access.
        /// </summary>
        private static byte[] BundledModel => File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "model.bytes"));

        [Fact]
        public void TheBundledModelBuildsEveryTableAndReachesTheManagersWaitingForContent()
        {
            using (var session = new GameSession())
            {
                ContentModel signalled = null;
                // The handler is subscribed before loading so it captures the model that
                // contentModelAvailable hands out.
                session.Game.ContentManager.contentModelAvailable += model => signalled = model;

                session.LoadBundledContent();

                ContentModel content = session.Game.content;
                Assert.NotNull(content);
                // The event passes the same instance that is stored as Game.content.
                Assert.Same(content, signalled);
                // Fisheries are indexed by their place in order: river (order 2) before lake (order 5).
                Assert.Equal(new[] { ("river", 0), ("lake", 1) }, content.Fisheries.OrderBy(f => f.Index).Select(f => (f.Id, f.Index)));
                FisheryContentModel lake = content.GetFishery("lake");
                // The ids are sorted so the check does not depend on the order the lures come in.
                Assert.Equal(new[] { "carp_lure", "lake_basic", "pike_lure" }, lake.Lures.Select(l => l.Id).OrderBy(id => id));
                Assert.Same(lake, content.GetFish("pike").Fishery);
                // A fish's fishery and lure are the very objects the content's lookups return, not
                // copies of them.
                Assert.Same(content.GetLure("pike_lure"), content.GetFish("pike").Lure);
                // Story quests keep the order they have in the data; they are not sorted.
                Assert.Equal(new[] { "quest_catch_pike", "quest_catch_carp" }, lake.StoryQuests.Select(q => q.Id));
                Assert.Equal(new[] { "gear_up_1", "gear_up_2" }, content.GetExtendedGear("gear_basic").Upgrades.Select(u => u.Id));
                Assert.IsType<PredefinedRodContentModel>(content.GetRod("rod_lake_offer"));
                Assert.Equal(2, content.GetAllRodsForExtendedGear("gear_basic").Count);
                // Random lures come from the booster params: two COMMON (a rank and a guaranteed lure), one RARE.
                PackContentModel riverPack = content.GetReward("reward_booster").Packs.Single(p => p.Key == "river").Value;
                // The RARE element comes before the COMMON one, and the COMMON element's Min is 2,
                // matching the two COMMON sources described above.
                Assert.Equal(new[] { (RarityEnum.RARE, 1f), (RarityEnum.COMMON, 2f) },
                    riverPack.RandomLuresElementModels.Select(e => (((RandomLuresPackElementContentModel)e.Pack).Rarity, e.Amount.Min)));
                Assert.Equal(StoryQuestViewType.Mainscreen, content.Settings.StoryQuestView);
                Assert.Equal(new[] { "league_bronze", "league_silver", "league_gold" }, content.Leagues.OrderBy(l => l.Number).Select(l => l.Id));

                // The managers waiting for content have it.
                Assert.Same(lake, session.Game.FisheryManager.GetFishery("lake").Content);
                // The quality manager received content and set the FASTEST level from it.
                Assert.Equal(QualityLevel.FASTEST, session.Game.QualityManager.QualityLevel);
            }
        }

        [Fact]
        public void EachShortEventIsListedOnceWithItsRankingBandsInOrderAndItsGoalTextsTranslated()
        {
            // The goal text holds the {eg_perk} placeholder, which is filled with the translation
            // of perk_pike.
            Lockit.Setup("en", new Dictionary<string, string> { { "goal_perk", "Catch with {eg_perk}" }, { "perk_pike", "Pike Hunter" } });
            try
            {
                using (var session = new GameSession())
                {
                    session.LoadBundledContent();

                    ContentModel content = session.Game.content;
                    Assert.Equal(new[] { "weekly_cup", "lake_festival" }, content.ShortEvents.Select(e => e.Id));
                    var weekly = (BaseEventContentModel)content.GetShortEvent("weekly_cup");
                    Assert.Equal(new[] { "clan_top", "clan_half" }, weekly.Baskets[0].Ranking.ClanRewards.Select(r => r.Id));
                    var lake = (BaseEventContentModel)content.GetShortEvent("lake_festival");
                    // "Catch with {eg_perk}" becomes "Catch with Pike Hunter".
                    Assert.Equal("Catch with Pike Hunter", lake.Baskets[0].TargetsGroups[0].Goals.Single(g => g.Id == "goal_perk").Description);
                }
            }
            finally
            {
                // The empty language and table are restored so later tests do not see these
                // translations.
                Lockit.Setup("", new Dictionary<string, string>());
            }
        }

        [Fact]
        public void APatchAgainstTheBundledModelGivesTheNewContent()
        {
            var model = BundledModel.DecodeMessage<GameModelCoreMsg>();
            model.fishTable.Single(f => f.id == "pike").hp = 250;
            // The "without" value for quest_view is read as StoryQuestViewType.None, as the assert
            // below checks.
            model.abOptions.Single(o => o.id == "quest_view").value = "without";
            byte[] target = ProtoUtils.EncodeMessage(model);
            byte[] patch = VCDiffEncoder.Encode(BundledModel, target);

            using (var session = new GameSession())
            {
                // No content is loaded first. The hash is computed over the patched target, so it
                // matches the result of applying the patch.
                session.Game.ContentManager.SetupWithContentReply(patch, GameServer.Content.ComputeHash(target));

                Assert.Equal(250, session.Game.content.GetFish("pike").Hp);
                Assert.Equal(StoryQuestViewType.None, session.Game.content.Settings.StoryQuestView);
            }
        }

        [Fact]
        public void AHashThatDoesNotMatchThrowsBeforeAnyContentIsReplaced()
        {
            var model = BundledModel.DecodeMessage<GameModelCoreMsg>();
            model.fishTable.Single(f => f.id == "pike").hp = 250;
            byte[] patch = VCDiffEncoder.Encode(BundledModel, ProtoUtils.EncodeMessage(model));

            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                ContentModel content = session.Game.content;

                // The hash is of the bundled bytes rather than the patched target, so it does not
                // match. Assert.Throws requires the exact type Exception, not a subclass.
                Assert.Throws<Exception>(() => session.Game.ContentManager.SetupWithContentReply(patch, GameServer.Content.ComputeHash(BundledModel)));

                Assert.Same(content, session.Game.content);
                // The pike keeps the bundled 100 hp, not the patch's 250.
                Assert.Equal(100, content.GetFish("pike").Hp);
            }
        }
    }
}
