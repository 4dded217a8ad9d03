using System;
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Setting;
using UnityEngine;

namespace Assets.Code.Managers.Quality
{
	/// <summary>
	/// Measures the frame rate and moves the quality level down while the game runs too slowly, or up while it runs
	/// fast enough, one level per measurement. The first measurement that changes nothing, or a move up after a
	/// move down, ends the adaptation: the stabilized callback runs and the adapter removes itself.
	/// </summary>
	public class AutoQualityAdapter : MonoBehaviour
	{
		private QualityManager qualityManager;
		private QualityAdaptContentModel settings;
		private Action onStabilized;
		private float measuredTime;
		private int measuredFrames;
		private bool movedDown;

		public void Setup(QualityManager qualityManager, ContentModel content, QualityAdaptContentModel settings, Action onStabilized)
		{
			this.qualityManager = qualityManager;
			this.settings = settings;
			this.onStabilized = onStabilized;
		}

		private void Update()
		{
			if (qualityManager == null)
			{
				return;
			}

			measuredTime += Time.unscaledDeltaTime;
			measuredFrames++;
			if (measuredTime < settings.MeasureSeconds)
			{
				return;
			}

			float frameRate = measuredFrames / measuredTime;
			measuredTime = 0;
			measuredFrames = 0;

			QualityLevel level = qualityManager.QualityLevel;
			if (frameRate < settings.MinFrameRate && level > QualityLevel.FASTEST)
			{
				movedDown = true;
				qualityManager.DecreaseQualityLevel();
			}
			else if (frameRate > settings.MaxFrameRate && level < QualityLevel.FANTASTIC && !movedDown)
			{
				qualityManager.IncreaseQualityLevel();
			}
			else
			{
				onStabilized();
				Destroy(this);
			}
		}
	}
}
