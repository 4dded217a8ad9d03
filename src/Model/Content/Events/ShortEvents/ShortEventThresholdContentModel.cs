/*
 * Describes one reward threshold on a short event progress bar. The goal and bar position come
 * from the caller, while the id, icons, title, color and reward come from the message.
 */
using System.Collections.Generic;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
	public class ShortEventThresholdContentModel
	{
		public string Id { get; }
		public int Goal { get; }
		public float PositionOnBar { get; }
		public AssetBundleEntryModel Icon { get; }
		public AssetBundleEntryModel Arrow { get; }
		public string TranslationId { get; }
		public Color Color { get; }
		public RewardContentModel Reward { get; }


		public ShortEventThresholdContentModel(int goal, float positionOnBar, ShortEventThresholdMsg msg, IDictionary<string, RewardContentModel> rewards)
		{
			Id = msg.id;
			Goal = goal;
			PositionOnBar = positionOnBar;
			Icon = AssetBundleEntryModel.Create(msg.icon);
			Arrow = AssetBundleEntryModel.Create(msg.arrow);
			TranslationId = msg.titleId;
			// The color is parsed from the message's hex string.
			Color = ColorHelper.FromHex(msg.color);
			// The reward is looked up by id; a missing id throws KeyNotFoundException.
			Reward = rewards[msg.reward];
		}
	}
}
