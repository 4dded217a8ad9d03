using Assets.Code.Model.Player;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A timed booster's slot; the booster's icon sits where the icon anchor is.
	/// </summary>
	public class TimeBoosterElement : SetupableElement<TimedBoosterModel>
	{
		[SerializeField] private Transform boosterIcon;

		public Vector3 BoosterIconPosition
		{
			get { return boosterIcon.position; }
		}
	}
}
