/*
 * Acts as one part that forwards each hook to every registered part in registration order, so the
 * duel drives them all with single calls. Get finds a part by its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;

namespace Assets.Code.Model.Duels
{
	public class DuelModelPartsCollection : DuelModelPart
	{
		private List<DuelModelPart> parts = new List<DuelModelPart>();

		public void Register(DuelModelPart part)
		{
			// Registering the same instance twice is ignored. Two instances of one type are both
			// kept, but Get returns only the first.
			if (!parts.Contains(part))
			{
				parts.Add(part);
			}
		}

		public T Get<T>() where T : DuelModelPart
		{
			// Returns the first part that is a T, subclasses included, or null when none matches.
			return parts.FirstOrDefault(p => p is T) as T;
		}

		#region DuelModelPart implementation

		public override void Setup(Game game, ContentModel content, DuelModel duel)
		{
			// Parts registered after this call never receive Setup, so all registration has to
			// come first.
			base.Setup(game, content, duel);
			parts.ForEach(p => p.Setup(game, content, duel));
		}
		public override void BeforeUpdate()
		{
			parts.ForEach(p => p.BeforeUpdate());
		}

		public override void AfterUpdate()
		{
			parts.ForEach(p => p.AfterUpdate());
		}

		public override void OnInterrupt()
		{
			parts.ForEach(p => p.OnInterrupt());
		}

		#endregion

		#region DuelModelPartSignal implementation

		public override void OnUpdate(DuelStatusMessage msg)
		{
			parts.ForEach(p => p.OnUpdate(msg));
		}

		public override void OnUpdate(DuelFinishedMessage msg, Model.ClaimableRewards.ClaimableRewardModel reward, Model.ClaimableRewards.ClaimableRewardModel duelReward)
		{
			parts.ForEach(p => p.OnUpdate(msg, reward, duelReward));
		}

		public override void OnUpdate(SendDuelResultToClanWallReply msg)
		{
			parts.ForEach(p => p.OnUpdate(msg));
		}

		public override void OnCreate(TutorialDuelStartMessage msg)
		{
			parts.ForEach(p => p.OnCreate(msg));
		}

		#endregion
	}
}
