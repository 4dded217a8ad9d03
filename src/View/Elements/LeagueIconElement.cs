using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A league's icon; its injector says whether a tap on it is taken.
	/// </summary>
	public class LeagueIconElement : MonoBehaviour
	{
		public void SetupAllowTap(bool allowTap)
		{
		}
	}
}
