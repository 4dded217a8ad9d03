/*
 * Describes the pre-duel choice: fishery, opponent profile and the fish offered, built from
 * whichever server message starts the duel. Regular, after-login and tutorial-choose starts offer
 * fish to pick. The tutorial start offers none and sets ShouldChooseFish false. Update records the
 * fish the player picked.
 */
using System.Collections.Generic;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Duels
{
	public class DuelInitModel
	{
		public DuelInitModel(SelectDuelFishMessage msg, ContentModel content)
		{
			FisheryModel = content.GetFishery(msg.fisheryId);
			Opponent = new PlayerProfileModel(msg.opponentProfile, content);
			Fish = msg.fish.ConvertAll(id => new DuelFishModel(content, id));
			// Stored as an absolute deadline on the Timer clock: at 12 with 10 to choose it
			// becomes 22. The other constructors leave it at 0.
			TimeToChoose = Timer.TimeFromStart + msg.timeForChoose;
			ShouldChooseFish = true;
		}

		public DuelInitModel(AfterLoginDuelStatusMessage msg, ContentModel content)
		{
			FisheryModel = content.GetFishery(msg.fisheryId);
			Opponent = new PlayerProfileModel(msg.opponentProfile, content);
			Fish = msg.fishToChooseInfo.fish.ConvertAll(id => new DuelFishModel(content, id));
			ShouldChooseFish = true;
		}

		public DuelInitModel(TutorialDuelStartMessage msg, ContentModel content)
		{
			FisheryModel = content.GetFishery(msg.fisheryId);
			Opponent = new PlayerProfileModel(msg.opponentProfile, content);
			Fish = new List<DuelFishModel>();
			ShouldChooseFish = false;
		}

		public DuelInitModel(TutorialDuelChooseFishMessage msg, ContentModel content)
		{
			// Uses a fixed fishery id rather than one read from the message.
			FisheryModel = content.GetFishery("florida.inshore");
			Opponent = new PlayerProfileModel(msg.opponentProfile, content);
			Fish = msg.fishToChoose.ConvertAll(f => new DuelFishModel(content, f));
			ShouldChooseFish = true;
		}

		public void Update(FishContentModel choosenFish)
		{
			ChoosenFish = choosenFish;
		}

		public FisheryContentModel FisheryModel { get; }
		public PlayerProfileModel Opponent { get; }
		public List<DuelFishModel> Fish { get; }
        public FishContentModel ChoosenFish { get; private set; }
		public float TimeToChoose { get; }
		public bool ShouldChooseFish { get; }
	}
}
