using UnityEngine;

namespace Assets.Code.Controllers.Animations
{
	/// <summary>
	/// The fishery scene's animated parts: the camera that looks at a caught fish and the place the fish is shown at.
	/// A scene without them gets its own.
	/// </summary>
	public class FisheryAnimationController : MonoBehaviour
	{
		[SerializeField]
		private Camera fishCamera;

		[SerializeField]
		private Transform fishCatchTransform;

		public Camera FishCamera
		{
			get { return fishCamera; }
		}

		public Transform FishCatchTransform
		{
			get { return fishCatchTransform; }
		}

		private void Awake()
		{
			if (fishCamera == null)
			{
				fishCamera = new GameObject("FishCamera").AddComponent<Camera>();
				fishCamera.transform.SetParent(transform, false);
			}

			if (fishCatchTransform == null)
			{
				fishCatchTransform = new GameObject("FishCatch").transform;
				fishCatchTransform.SetParent(transform, false);
			}
		}
	}
}
