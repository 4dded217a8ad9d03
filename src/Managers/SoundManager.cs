using System.Collections.Generic;
using Assets.Code.Enums;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Plays the sound effects, each from its clip in the resources (Sounds/NAME) on an audio source of its own, while
	/// the player has sound on. An effect played again starts over. The fishery's ambient sound has a source of its own,
	/// whose volume the screens set.
	/// </summary>
	public class SoundManager : AbstractGameManager
	{
		private const string SoundsPath = "Sounds/";

		private readonly Dictionary<SoundName, AudioSource> effects = new Dictionary<SoundName, AudioSource>();

		private AudioSource ambient;

		private void Awake()
		{
			ambient = gameObject.AddComponent<AudioSource>();
			ambient.loop = true;
		}

		public float AmbientVolume
		{
			get { return ambient.volume; }
			set { ambient.volume = value; }
		}

		public void PlaySoundEffect(SoundName name, bool loop = false)
		{
			if (!Game.PlayerPreferencesManager.Preferences.SoundEnabled)
			{
				return;
			}
			AudioSource source;
			if (!effects.TryGetValue(name, out source))
			{
				source = gameObject.AddComponent<AudioSource>();
				source.clip = Resources.Load<AudioClip>(SoundsPath + name);
				effects[name] = source;
			}
			source.loop = loop;
			source.Play();
		}

		/// <summary>
		/// An effect not played yet is left alone.
		/// </summary>
		public void StopSoundEffect(SoundName name)
		{
			AudioSource source;
			if (effects.TryGetValue(name, out source))
			{
				source.Stop();
			}
		}
	}
}
