using System;
using UnityEngine;

namespace Assets.Code.Controllers.Animations
{
	/// <summary>
	/// Put on a loaded booster model: Explode plays the model's opening, and exploded is raised when the
	/// opening ends (the animation's last frame calls OnExplodeAnimationEnd); a model without an animator
	/// opens at once.
	/// </summary>
	public class BoosterAnimationController : MonoBehaviour
	{
		private static readonly int EXPLODE_TRIGGER_HASH = Animator.StringToHash("Explode");

		public event Action exploded;

		public void Explode()
		{
			Animator animator = GetComponentInChildren<Animator>();
			if (animator != null)
			{
				animator.SetTrigger(EXPLODE_TRIGGER_HASH);
			}
			else
			{
				OnExplodeAnimationEnd();
			}
		}

		/// <summary>
		/// Called by the opening animation's event on its last frame.
		/// </summary>
		public void OnExplodeAnimationEnd()
		{
			if (exploded != null)
			{
				exploded();
			}
		}
	}
}
