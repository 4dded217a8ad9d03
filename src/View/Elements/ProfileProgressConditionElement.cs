using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// One kind of a fishery's progress in the profile (its level, story quests, bosses or
	/// collections), named by its translation.
	/// </summary>
	public class ProfileProgressConditionElement : MonoBehaviour
	{
		public enum ConditionType
		{
			LEVEL,
			STORY_QUESTS,
			BOSSES,
			COLLECTIONS
		}

		[SerializeField] private LockitTextContent label;

		public void SetupType(ConditionType type)
		{
			label.Text = "profile_progress_" + type.ToString().ToLowerInvariant();
		}
	}
}
