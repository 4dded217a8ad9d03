/*
 * Shows a localized string on a TextContent: the assigned text is kept as a lookup key, translated
 * through Lockit.GetLockit, suffixed with ExtraText, optionally uppercased, and the widget is then
 * revalidated. Updates requested before NotifyLockitChange are queued on a shared static event and
 * replayed when it arrives; outside play mode nothing is translated.
 */
using System;
using UnityEngine;
using Assets.Code.Utils;

namespace Dallato
{
	[ExecuteInEditMode]
	[AddComponentMenu("Dallato/Lockit Text Content")]
	public class LockitTextContent : TextContent
	{
		private static bool wasInitialized = false;
		public bool uppercase = false;
		private string lockitId = null;
		private string lastTranslatedLockitId = null;
		private string extraText = "";

		/// <summary>
		/// Holds one closure per deferred DoUpdateLockit call; NotifyLockitChange runs them once
		/// and then drops them all.
		/// </summary>
		private static event System.Action lockitTranslatorDelegateSetEvent;

		public static void NotifyLockitChange ()
		{
			wasInitialized = true;

			if (lockitTranslatorDelegateSetEvent != null)
			{
				lockitTranslatorDelegateSetEvent ();
				lockitTranslatorDelegateSetEvent = null;
			}
		}

		public void UpdateLockit (bool force = true)
		{
			DoUpdateLockit (force);
		}

		public string L
		{
			get
			{
				return lockitId;
			}
		}

		public override string Text
		{
			get
			{
				DoUpdateLockit (false);
				return text;
			}
			set
			{
				lockitId = value;
				DoUpdateLockit (false);
			}
		}

		public string ExtraText
		{
			get
			{
				return extraText;
			}
			set
			{
				extraText = value;
				DoUpdateLockit (true);
			}
		}

		protected override void Awake ()
		{
			base.Awake ();

			if (lockitId == null)
			{
				lockitId = text;
			}

			DoUpdateLockit ();
		}

		private void DoUpdateLockit (bool force = false)
		{
			if (!Application.isPlaying)
			{
				return;                
			}

			if (!wasInitialized)
			{
				lockitTranslatorDelegateSetEvent += delegate
				{
					DoUpdateLockit(force);
				};

				return;
			}
            
			// Without force, an empty key or one already translated is skipped. Example: key "A"
			// with extraText "!" yields GetLockit("A") + "!".
			if (force || (lastTranslatedLockitId != lockitId && !string.IsNullOrEmpty (lockitId)))
			{
				text = Lockit.GetLockit (lockitId) + extraText;
				lastTranslatedLockitId = lockitId;
                
				if (uppercase)
				{
					text = text.ToUpper ();
				}

				widget.Revalidate ();
			}
		}
	}
}
