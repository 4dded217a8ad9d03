// Stand-in for the game server: the rewards the player claims for progress. Data/progress.json holds the player's
// progress, kept as claims change it:
//   achievements     levels claimed and progress (a level is claimable once the progress reaches its quest's goal)
//   fishCollections  levels of a fishery's collection completed and claimed (levels in the order of their fish size)
//   storyQuests      the current quest of each fishery's story (quests in their order) and the progress in it; the
//                    story claimed is that of the player's last unlocked fishery; the login reply and a claim's
//                    player update carry it
//   freeReward       the free reward the player gets and how many are left to open
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;

namespace GameServer
{
    public class Claims
    {
        private class Progress
        {
            public List<AchievementInfo> achievements { get; set; }
            public List<FishCollectionProgress> fishCollections { get; set; }
            public List<StoryProgress> storyQuests { get; set; }
            public FreeRewardProgress freeReward { get; set; }
        }

        private class FishCollectionProgress
        {
            public string fisheryId { get; set; }
            public string collectionId { get; set; }
            public int completedLevels { get; set; }
            public int claimedLevels { get; set; }
        }

        private class StoryProgress
        {
            public string fisheryId { get; set; }
            public int questIndex { get; set; }
            public int progress { get; set; }
        }

        private class FreeRewardProgress
        {
            public string id { get; set; }
            public int amount { get; set; }
        }

        private readonly GameModelCoreMsg content;
        private readonly Rewards rewards;
        private readonly Progress progress;

        public Claims(Server server, Content content, Rewards rewards)
        {
            this.content = content.Decode();
            this.rewards = rewards;
            progress = Content.ReadData<Progress>("progress.json");

            server.Handle<AchievementsRequest>((session, request) =>
            {
                var reply = new AchievementsReply();
                reply.achievements.AddRange(progress.achievements.Select(r => ProtoBuf.Serializer.DeepClone(r)));
                return reply;
            });
            server.Handle<ClaimAchievementRequest>((session, request) => ClaimAchievement(request.achievementId));
            server.Handle<ClaimFishCollectionRequest>((session, request) => ClaimFishCollection(request.fisheryId, request.collectionId));
            server.Handle<ClaimStoryQuestRequest>((session, request) => ClaimStoryQuest(request.forceFinish));
            server.Handle<FreeRewardRequest>((session, request) => new FreeRewardReply { freeRewardId = progress.freeReward.id, amount = progress.freeReward.amount });
            server.Handle<ClaimFreeRewardRequest>((session, request) => ClaimFreeReward());
        }

        /// <summary>How far the player is in each fishery's story: the quests claimed and the progress in the current one.</summary>
        public void FillStoryQuests(List<StoryQuestInfo> storyQuests)
        {
            storyQuests.AddRange(progress.storyQuests.Select(ToInfo));
        }

        private static StoryQuestInfo ToInfo(StoryProgress story)
        {
            return new StoryQuestInfo { fisheryId = story.fisheryId, completedQuests = story.questIndex, progress = story.progress };
        }

        private ClaimAchievementReply ClaimAchievement(string achievementId)
        {
            AchievementInfo info = progress.achievements.FirstOrDefault(a => a.id == achievementId);
            AchievementMsg achievement = content.achievementTable.FirstOrDefault(a => a.id == achievementId);
            if (info == null || achievement == null || info.level >= achievement.achievementLevels.Count)
            {
                return new ClaimAchievementReply();
            }
            AchievementLevelMsg level = achievement.achievementLevels.OrderBy(l => l.order).ElementAt(info.level);
            QuestMsg quest = content.achievementQuestTable.First(q => q.id == level.questId);
            if (info.progress < quest.goal.value)
            {
                return new ClaimAchievementReply();
            }
            info.level++;
            var update = new PlayerUpdate { backpack = new Backpack() };
            RewardInfo reward = rewards.Give(level.rewardId, update);
            return new ClaimAchievementReply { success = true, achievement = ProtoBuf.Serializer.DeepClone(info), reward = reward, player = update };
        }

        private ClaimFishCollectionReply ClaimFishCollection(string fisheryId, string collectionId)
        {
            FishCollectionProgress collectionProgress = progress.fishCollections.FirstOrDefault(c => c.fisheryId == fisheryId && c.collectionId == collectionId);
            FishCollectionMsg collection = content.fisheryTable.Where(f => f.id == fisheryId).SelectMany(f => f.fishCollections).FirstOrDefault(c => c.id == collectionId);
            if (collectionProgress == null || collection == null || collectionProgress.claimedLevels >= Math.Min(collectionProgress.completedLevels, collection.levels.Count))
            {
                return new ClaimFishCollectionReply();
            }
            FishCollectionLevelMsg level = collection.levels.OrderBy(l => Enum.Parse<FishSize>(l.size, true)).ElementAt(collectionProgress.claimedLevels);
            collectionProgress.claimedLevels++;
            var update = new PlayerUpdate { backpack = new Backpack() };
            return new ClaimFishCollectionReply { success = true, reward = rewards.Give(level.rewardId, update), player = update };
        }

        private ClaimStoryQuestReply ClaimStoryQuest(bool forceFinish)
        {
            string fisheryId = rewards.LastUnlockedFisheryId;
            StoryProgress story = progress.storyQuests.FirstOrDefault(s => s.fisheryId == fisheryId);
            FisheryMsg fishery = content.fisheryTable.First(f => f.id == fisheryId);
            StoryQuestsGroupMsg group = content.storyQuestsGroupTable.FirstOrDefault(g => g.id == fishery.storyQuestsGroupId);
            if (story == null || group == null || story.questIndex >= group.storyQuests.Count)
            {
                return new ClaimStoryQuestReply();
            }
            string questId = group.storyQuests.OrderBy(q => q.order).ElementAt(story.questIndex).questID;
            QuestMsg quest = content.storyQuestTable.First(q => q.id == questId);
            if (forceFinish)
            {
                story.progress = (int)Math.Ceiling(quest.goal.value);
            }
            if (story.progress < quest.goal.value)
            {
                return new ClaimStoryQuestReply();
            }
            story.questIndex++;
            story.progress = 0;
            var update = new PlayerUpdate { backpack = new Backpack() };
            update.storyQuests.Add(ToInfo(story));
            return new ClaimStoryQuestReply { success = true, reward = rewards.Give(quest.reward, update), player = update };
        }

        private ClaimFreeRewardReply ClaimFreeReward()
        {
            FreeRewardMsg freeReward = content.freeRewardTable.FirstOrDefault(f => f.id == progress.freeReward.id);
            if (freeReward == null || progress.freeReward.amount <= 0)
            {
                return new ClaimFreeRewardReply { amount = progress.freeReward.amount };
            }
            progress.freeReward.amount--;
            var update = new PlayerUpdate { backpack = new Backpack() };
            RewardInfo reward = rewards.Give(freeReward.reward, update);
            return new ClaimFreeRewardReply { success = true, amount = progress.freeReward.amount, reward = reward, player = update };
        }
    }
}
