using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The badge with an offered bundle's multiplier; its looks come from its prefab.
	/// </summary>
	public class OfferedBundleMultiplierValueBadge : MonoBehaviour
	{
	}
}
