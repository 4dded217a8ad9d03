using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Gui.Tweens
{
	/// <summary>
	/// Shakes objects around a centre: the nearer an object is, the harder it shakes, from
	/// maxShakePower at the centre down to nothing at maxShakeDistance. Finishes when every shake
	/// has ended.
	/// </summary>
	public class ShakeAnimation : TweenAnimation
	{
		[SerializeField]
		private float maxShakePower = 0.03f;

		[SerializeField]
		private float maxShakeDistance = 2f;

		[SerializeField]
		private float shakeTime = 0.2f;

		[SerializeField]
		private PositionReference shakeCenter = new PositionReference();

		[SerializeField]
		private List<GameObject> objectsToShake = new List<GameObject>();

		public List<GameObject> ObjectsToShake
		{
			get { return objectsToShake; }
		}

		public PositionReference ShakeCenter
		{
			get { return shakeCenter; }
		}

		protected override void DoRun(Hashtable parameters, System.Action onFinish)
		{
			Semaphore semaphore = new Semaphore(0);
			Vector2 center = shakeCenter.GetValue();

			foreach (GameObject target in objectsToShake)
			{
				if (target == null)
					continue;

				semaphore.Increament(1);
				float distance = Vector2.Distance(target.transform.position, center);
				float power = maxShakePower * Mathf.InverseLerp(maxShakeDistance, 0, distance);
				TweenManager.Main.Add(target, semaphore.Decreament, new ShakeTween(TweenPositionMode.Global, new Vector3(power, power, 0), shakeTime));
			}

			semaphore.OnRelease(true, onFinish);
		}
	}
}
