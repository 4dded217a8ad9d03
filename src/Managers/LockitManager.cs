using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The game's texts: which language the player reads, the lockit data the game ships for a language (the
	/// "lockit_LANGUAGE" resource, a LockitLanguage message), the hashes that tell the server which texts the game
	/// holds, and the setup of Lockit with the sentences of the login.
	/// </summary>
	public class LockitManager : AbstractGameManager
	{
		public const string DefaultLanguage = "en";

		/// <summary>
		/// The language code (ISO 639-1) the player chose; without a choice the device's language, else the default one.
		/// </summary>
		public string GetLanguage()
		{
			string chosen = Game.PlayerPreferencesManager.Language;
			if (!string.IsNullOrEmpty(chosen))
			{
				return chosen;
			}
			CultureInfo culture = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
				.FirstOrDefault(c => c.EnglishName == Application.systemLanguage);
			return culture != null && culture.TwoLetterISOLanguageName.Length == 2 ? culture.TwoLetterISOLanguageName : DefaultLanguage;
		}

		/// <summary>
		/// The hash of the texts held for a language: those cached from an earlier login, else the shipped ones;
		/// empty when there are none.
		/// </summary>
		public string GetLanguageHash(string language)
		{
			string cachedHash = PlayerPrefs.GetString("lockit.hash." + language, "");
			if (cachedHash != "")
			{
				return cachedHash;
			}
			byte[] data = GetLanguageData(language);
			return data.Length > 0 ? ComputeHash(data) : "";
		}

		public string GetDefaultLanguageHash()
		{
			return GetLanguageHash(DefaultLanguage);
		}

		/// <summary>
		/// The lockit data the game ships for a language; empty when it ships none.
		/// </summary>
		public byte[] GetLanguageData(string language)
		{
			var textAsset = Resources.Load<TextAsset>("lockit_" + language);
			return textAsset != null ? textAsset.bytes : new byte[0];
		}

		/// <summary>
		/// The MD5 of the data as lowercase hex, as the server gives the hash of its texts.
		/// </summary>
		public string ComputeHash(byte[] data)
		{
			return MD5.HashData(data).EncodeHex();
		}

		public void SetupWithLockitReply(List<LockitSentence> sentences)
		{
			var texts = new Dictionary<string, string>();
			foreach (LockitSentence sentence in sentences)
			{
				texts[sentence.id] = sentence.text;
			}
			Lockit.Setup(GetLanguage(), texts);
			Dallato.LockitTextContent.NotifyLockitChange();
			Debug.Log("[Lockit] " + texts.Count + " sentences set up");
		}
	}
}
