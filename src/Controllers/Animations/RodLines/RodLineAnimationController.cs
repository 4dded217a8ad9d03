using System;
using UnityEngine;

namespace Assets.Code.Controllers.Animations.RodLines
{
	/// <summary>
	/// The fishing line from the rod's line end to the lure. Once attached to a thrown lure, its end follows the lure
	/// and fellIntoWater is raised when that end goes below the water surface.
	/// </summary>
	public class RodLineAnimationController : MonoBehaviour
	{
		private const float WaterLevel = 0f;

		public event Action fellIntoWater;

		private Transform rodLineEnd;
		private bool attachedToLure;
		private bool inWater;

		public Transform LureBoneTransform { get; private set; }

		private void Awake()
		{
			LureBoneTransform = new GameObject("LureBone").transform;
			LureBoneTransform.SetParent(transform, false);
		}

		/// <summary>
		/// The line starts at the rod's line end, with its lure end at the rod's lure bone.
		/// </summary>
		public void Init(Transform rodLineEnd, Transform rodLureBone)
		{
			this.rodLineEnd = rodLineEnd;
			if (!attachedToLure)
			{
				LureBoneTransform.position = rodLureBone.position;
			}
		}

		/// <summary>
		/// The fishery's camera and the place a caught fish is pulled to; nothing here draws the line, so neither
		/// is kept.
		/// </summary>
		public void Init(Camera fishCamera, Vector3 fishCatchPosition)
		{
		}

		public void LureAttach(Vector3 lurePosition)
		{
			attachedToLure = true;
			inWater = false;
			LureBoneTransform.position = lurePosition;
		}

		public void FinishMinigame()
		{
			attachedToLure = false;
			inWater = false;
			if (rodLineEnd != null)
			{
				LureBoneTransform.position = rodLineEnd.position;
			}
		}

		private void LateUpdate()
		{
			if (attachedToLure && !inWater && LureBoneTransform.position.y <= WaterLevel)
			{
				inWater = true;
				if (fellIntoWater != null)
				{
					fellIntoWater();
				}
			}
		}
	}
}
