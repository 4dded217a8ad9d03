using System;
using UnityEngine;

namespace Assets.Code.Controllers.Animations
{
	/// <summary>
	/// The rod in the fishery: where its line ends and where the lure hangs from it. The cast animation calls
	/// ReleaseLure when the lure leaves the rod.
	/// </summary>
	public class RodAnimationController : MonoBehaviour
	{
		private const string LineEndName = "LineEnd";
		private const string LureBoneName = "LureBone";

		public event Action lureReleaseEvent;

		public Transform RodLineEndTransform { get; private set; }

		public Transform LureBoneTransform { get; private set; }

		private void Awake()
		{
			RodLineEndTransform = FindOrCreateChild(LineEndName);
			LureBoneTransform = FindOrCreateChild(LureBoneName);
		}

		public void ReleaseLure()
		{
			if (lureReleaseEvent != null)
			{
				lureReleaseEvent();
			}
		}

		/// <summary>
		/// Back to the rest pose after the fishing minigame.
		/// </summary>
		public void FinishMinigame()
		{
			transform.localRotation = Quaternion.identity;
		}

		private Transform FindOrCreateChild(string childName)
		{
			Transform child = transform.Find(childName);
			if (child == null)
			{
				child = new GameObject(childName).transform;
				child.SetParent(transform, false);
			}
			return child;
		}
	}
}
