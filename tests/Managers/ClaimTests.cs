using System;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.ClaimableRewards;
using Xunit;

namespace Tests.Managers
{
    /// <summary>Claiming an achievement, a fish collection, a story quest and the free booster gives its reward to the player.</summary>
    public class ClaimTests : LoggedInGame
    {
        /// <summary>The reward claimed, or null when the claim was refused.</summary>
        private ClaimableRewardModel Claim(Action<Action<ClaimableRewardModel>> claim)
        {
            // A refused claim never calls back, so this waits a fixed time instead of waiting for
            // the callback. A null result then means the claim was refused.
            ClaimableRewardModel reward = null;
            claim(r => reward = r);
            RunFramesFor(0.3);
            return reward;
        }

        [Fact]
        public void AnAchievementLevelReachedGivesItsRewardOnce()
        {
            // Progress arrives from the server after login. Only at 12 is the achievement level
            // reached and claimable.
            session.RunFramesUntil(() => game.AchievementManager.Achievements.Single().Progress == 12);
            var achievement = game.AchievementManager.Achievements.Single();
            Assert.True(achievement.IsClaimable);

            var reward = Claim(onClaimed => game.AchievementManager.ClaimAchievement("ach_pike", onClaimed));

            Assert.Equal("reward_small", reward.Reward.Id);
            // The 500 coins the player starts with, plus 100 from the reward.
            Assert.Equal(500 + 100, Resource(ResourceType.SOFT_CURRENCY));
            Assert.False(achievement.IsClaimable);
            // A second claim of the same level is refused and the coins stay at 600.
            Assert.Null(Claim(onClaimed => game.AchievementManager.ClaimAchievement("ach_pike", onClaimed)));
            Assert.Equal(500 + 100, Resource(ResourceType.SOFT_CURRENCY));
        }

        [Fact]
        public void AFishCollectionGivesTheRewardOfEachLevelCompleted()
        {
            var reward = Claim(onClaimed => game.FishCollectionManager.ClaimFishCollection("lake", "lake_collection", onClaimed));

            Assert.Equal("reward_small", reward.Reward.Id);
            Assert.Equal(500 + 100, Resource(ResourceType.SOFT_CURRENCY));
            // A collection already claimed gives nothing again.
            Assert.Null(Claim(onClaimed => game.FishCollectionManager.ClaimFishCollection("lake", "lake_collection", onClaimed)));
        }

        [Fact]
        public void TheStoryQuestCompletedGivesItsRewardAndTheNextOneWaitsUntilFinished()
        {
            var reward = Claim(game.QuestManager.ClaimStoryQuest);
            Assert.Equal("reward_small", reward.Reward.Id);
            Assert.Equal(500 + 100, Resource(ResourceType.SOFT_CURRENCY));

            // The next story quest is not claimable until it is finished. ForceFinishStoryQuest
            // finishes it and gives its reward.
            Assert.Null(Claim(game.QuestManager.ClaimStoryQuest));
            Assert.NotNull(Claim(game.QuestManager.ForceFinishStoryQuest));
        }

        [Fact]
        public void AFreeBoosterOpenedGivesItsBoosterWhileAnyAreLeft()
        {
            // Free booster content is known only once MaxAmount has loaded, so the test waits for
            // it before reading Amount.
            session.RunFramesUntil(() => game.FreeRewardManager.FreeBooster.FreeReward?.MaxAmount == 2);
            Assert.Equal(1, game.FreeRewardManager.FreeBooster.Amount);
            var booster = game.PlayerManager.Player.Backpack.GetBooster("booster_wood");
            long coins = Resource(ResourceType.SOFT_CURRENCY);

            var reward = Claim(game.FreeRewardManager.ClaimFreeBooster);

            Assert.Equal("reward_booster", reward.Reward.Id);
            Assert.Equal(0, game.FreeRewardManager.FreeBooster.Amount);
            Assert.Equal(2 + 1 + 1, booster.Amount);
            // The coin part of this reward varies, so only its range is checked: 20 to 40 more
            // than before.
            Assert.InRange(Resource(ResourceType.SOFT_CURRENCY), coins + 20, coins + 40);
            // Amount is now 0, so no free booster is left and the claim is refused.
            Assert.Null(Claim(game.FreeRewardManager.ClaimFreeBooster));
        }
    }
}
