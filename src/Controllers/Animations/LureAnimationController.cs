using UnityEngine;

namespace Assets.Code.Controllers.Animations
{
	/// <summary>
	/// The lure: it hangs from the rod's lure bone until released, then hangs from the line's lure bone.
	/// </summary>
	public class LureAnimationController : MonoBehaviour
	{
		private Transform rodBone;
		private Transform lineBone;
		private bool onLine;

		public void SetDefaultTransform()
		{
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
		}

		public void SetupRodBone(Transform rodBone)
		{
			this.rodBone = rodBone;
			if (!onLine)
			{
				Attach(rodBone);
			}
		}

		public void SetupLineBone(Transform lineBone)
		{
			this.lineBone = lineBone;
			if (onLine)
			{
				Attach(lineBone);
			}
		}

		/// <summary>
		/// Leaves the rod; the lure stays where it is in the scene.
		/// </summary>
		public void ReleaseFromRod()
		{
			if (rodBone != null && transform.parent == rodBone)
			{
				transform.SetParent(rodBone.root, true);
			}
			rodBone = null;
		}

		public void AttachToLine()
		{
			onLine = true;
			if (lineBone != null)
			{
				Attach(lineBone);
			}
		}

		public void OnLineFellIntoWater()
		{
		}

		public void FinishMinigame()
		{
			onLine = false;
			if (rodBone != null)
			{
				Attach(rodBone);
			}
		}

		private void Attach(Transform bone)
		{
			transform.SetParent(bone, false);
			SetDefaultTransform();
		}
	}
}
