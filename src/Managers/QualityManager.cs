/*
 * Chooses and applies the Unity quality level and matching target frame rate, and raises
 * qualityLevelChanged on every change. On game model load it uses the player's saved level, or a
 * level picked from GPU memory when none is saved. If the saved level is not yet stable, it adds
 * an AutoQualityAdapter after the splash loading finishes. That adapter reports back through
 * OnQualityStabilized, which saves the current level to player preferences.
 */
using System;

using Assets.Code.Enums;
using Assets.Code.Managers.Quality;
using Assets.Code.Utils;
using Assets.Code.Utils.Logging;

using UnityEngine;

namespace Assets.Code.Managers {
	public class QualityManager : AbstractGameManager {
		
		private const string TAG = "QualityManager";

		[SerializeField]
		private QualityLevel qualityLevel;
		
		public event Action<QualityLevel> qualityLevelChanged;
		
		/// <summary>
		/// Steps one enum value up or down, clamped between FASTEST and FANTASTIC.
		/// </summary>
		public void IncreaseQualityLevel() {
			if (qualityLevel < QualityLevel.FANTASTIC) {
				SetQualityLevel(qualityLevel + 1);
			}
		}

		public void DecreaseQualityLevel() {
			if (qualityLevel > QualityLevel.FASTEST) {
				SetQualityLevel(qualityLevel - 1);
			}
		}

		public void SetFBQualitySD() {
			SetQualityLevel(QualityLevel.SIMPLE);
		}

		public void SetFBQualityHD() {
			SetQualityLevel(QualityLevel.BEAUTIFUL);
		}

		public QualityLevel QualityLevel {
			get { return qualityLevel; }
		}

		public override void OnGameModelAvailable() {
			base.OnGameModelAvailable();
			
			Log.Info(this, TAG, SystemInfo.systemMemorySize.ToString());
			// NONE means no level is saved, so one is picked from the device's GPU memory.
			SetQualityLevel(Game.PlayerPreferencesManager.QualityLevel == QualityLevel.NONE
				                ? ChooseQualityBasedOnDeviceScore()
				                : Game.PlayerPreferencesManager.QualityLevel);
			
			if (!Game.PlayerPreferencesManager.IsQualityStabilized) {
				Game.SplashScreenManager.RegisterOnLoadingComplete(InitQualityAdapter);
			} else {
				Log.Info(this, TAG, "Player prefernce quality is stabilized");
			}
		}

		/// <summary>
		/// The adapter receives this manager, the content, the adaptation settings and
		/// OnQualityStabilized as the completion callback.
		/// </summary>
		private void InitQualityAdapter() {
			Log.Info(this, TAG, "add AutoQualityAdapter ");
			gameObject.AddComponent<AutoQualityAdapter>()
				.Setup(this, Content, Content.Settings.QualityAdapt, OnQualityStabilized);
		}

		protected override void OnDestroy() {
			qualityLevelChanged = null;
			base.OnDestroy();
		}

		/// <summary>
		/// The enum value is used as the Unity quality index, with expensive changes applied. The
		/// frame rate is set before the field is updated and listeners are told.
		/// </summary>
		internal void SetQualityLevel(QualityLevel qualityLevel) {
			Log.Info(this, TAG, "quality level changed. Current quality level " + qualityLevel.ToString());
			QualitySettings.SetQualityLevel((int) qualityLevel, true);
			SetTargetFrameRate(qualityLevel);
			this.qualityLevel = qualityLevel;
			if (qualityLevelChanged != null) {
				qualityLevelChanged(qualityLevel);
			}
		}

		private void SetTargetFrameRate(QualityLevel qualityLevel) {
			Application.targetFrameRate = Content.GetQualityLevel(qualityLevel).TargetFrameRate;
		}

		private void AutoChooseQualityLevel() {
			QualityLevel n = ChooseQualityBasedOnDeviceScore();
			SetQualityLevel(n);
		}

		/// <summary>
		/// Walks the enum values in ascending order, skipping NONE, and keeps the last level whose
		/// MinimalGpuRam the device meets, stopping at the first one it does not meet. For example,
		/// with minimums of 0, 256, 512 and 1024 and 700 MB of GPU memory, the 512 level is chosen.
		/// If even the first level fails, FASTEST is returned.
		/// </summary>
		private QualityLevel ChooseQualityBasedOnDeviceScore() {
			int gpuMemorySize = GraphicsMemorySize;

			QualityLevel result = QualityLevel.FASTEST;

			foreach (QualityLevel value in Enum.GetValues(typeof (QualityLevel))) {
				if (value == QualityLevel.NONE) {
					continue;
				}
				
				if (gpuMemorySize < Content.GetQualityLevel(value).MinimalGpuRam) {
					break;
				}
				
				result = value;
			}
			
			Log.Info(this, TAG, string.Format("Need {0} has {1} = {2} level",
				Content.GetQualityLevel(result).MinimalGpuRam,
				gpuMemorySize, result));
			return result;
		}

		public int GraphicsMemorySize {
			get { return SystemInfo.graphicsMemorySize; }
		}

		public int GraphicsShaderLevel {
			get { return SystemInfo.graphicsShaderLevel; }
		}

		public int ProcessorCount {
			get { return SystemInfo.processorCount; }
		}

		public int ProcessorFrequency {
			get { return SystemInfo.processorFrequency; }
		}

		public int SystemMemorySize {
			get { return SystemInfo.systemMemorySize; }
		}

		public int ScreenWidth {
			get { return Screen.width; }
		}

		public int ScreenHeight {
			get { return Screen.height; }
		}

		public int TargetFPS {
			get { return Application.targetFrameRate; }
		}

		/// <summary>
		/// Saves the current level through PlayerPreferencesManager.QualityLevel.
		/// </summary>
		public void OnQualityStabilized() {
			Log.Info(this, TAG, "quality stabilized " + qualityLevel.ToString());
			Game.PlayerPreferencesManager.QualityLevel = qualityLevel;
		}
	}
}
