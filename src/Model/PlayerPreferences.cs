using System;
using Assets.Code.Enums;
using UnityEngine;

namespace Assets.Code.Model
{
	/// <summary>
	/// The player's settings kept on the device; every change is signalled, so the holder can save it at once.
	/// </summary>
	[Serializable]
	public class PlayerPreferences : BaseUpdatableModel
	{
		[SerializeField]
		private string qualityLevel = Enums.QualityLevel.NONE.ToString();

		[SerializeField]
		private int qualityAdaptationFlickering;

		[SerializeField]
		private int qualityAdaptationStability;

		[SerializeField]
		private bool qualityAdaptationLastChangeWasDown;

		[SerializeField]
		private string language = "";

		[SerializeField]
		private bool fbQualityHD;

		[SerializeField]
		private bool soundEnabled = true;

		[SerializeField]
		private bool vibrationsEnabled = true;

		[SerializeField]
		private bool musicEnabled = true;

		[SerializeField]
		private string measurementSystem = MeasurementSystem.METRIC;

		/// <summary>
		/// A QualityLevel name; NONE until a level has been chosen.
		/// </summary>
		public string QualityLevel
		{
			get { return qualityLevel; }
			set { UpdateValue(ref qualityLevel, value); }
		}

		public int QualityAdaptationFlickering
		{
			get { return qualityAdaptationFlickering; }
			set { UpdateValue(ref qualityAdaptationFlickering, value); }
		}

		public int QualityAdaptationStability
		{
			get { return qualityAdaptationStability; }
			set { UpdateValue(ref qualityAdaptationStability, value); }
		}

		public bool QualityAdaptationLastChangeWasDown
		{
			get { return qualityAdaptationLastChangeWasDown; }
			set { UpdateValue(ref qualityAdaptationLastChangeWasDown, value); }
		}

		/// <summary>
		/// An ISO 639-1 code; "" until the player chooses one.
		/// </summary>
		public string Language
		{
			get { return language; }
			set { UpdateValue(ref language, value); }
		}

		public bool FBQualityHD
		{
			get { return fbQualityHD; }
			set { UpdateValue(ref fbQualityHD, value); }
		}

		/// <summary>
		/// Whether sound effects play.
		/// </summary>
		public bool SoundEnabled
		{
			get { return soundEnabled; }
			set { UpdateValue(ref soundEnabled, value); }
		}

		public bool VibrationsEnabled
		{
			get { return vibrationsEnabled; }
			set { UpdateValue(ref vibrationsEnabled, value); }
		}

		/// <summary>
		/// Whether music plays.
		/// </summary>
		public bool MusicEnabled
		{
			get { return musicEnabled; }
			set { UpdateValue(ref musicEnabled, value); }
		}

		/// <summary>
		/// A MeasurementSystem value; metric until the player chooses.
		/// </summary>
		public string MeasuremementSystem
		{
			get { return measurementSystem; }
			set { UpdateValue(ref measurementSystem, value); }
		}

		/// <summary>
		/// Brings preferences saved by an older game up to date: a setting they lack gets its default.
		/// </summary>
		public void ApplyPatches()
		{
			if (string.IsNullOrEmpty(qualityLevel))
			{
				QualityLevel = Enums.QualityLevel.NONE.ToString();
			}

			if (language == null)
			{
				Language = "";
			}
		}
	}
}
