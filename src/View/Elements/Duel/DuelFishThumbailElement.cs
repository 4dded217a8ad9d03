using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
	/// <summary>
	/// The thumbnail of a duel fish; its looks come from its prefab.
	/// </summary>
	public class DuelFishThumbailElement : MonoBehaviour
	{
	}
}
