using System;
using Assets.Code.Model.Proto;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Signs the player in to the platform's social service and links the game account to the social user. After
	/// the player logs out, only a sign-in the player asks for (not a silent one) signs in again.
	/// </summary>
	public class AccountManager : AbstractGameManager
	{
		private const string LoggedOutKey = "social_logged_out";

		public event Action<bool> accountLinkedChanged;

		public event Action<bool> socialLoginChanged;

		public bool IsSocialLogged { get; private set; }

		public bool IsAccountLinked { get; private set; }

		/// <summary>
		/// With connect, the account is linked once signed in.
		/// </summary>
		public void AuthenticateSocial(bool silent, bool connect)
		{
			if (silent && PlayerPrefs.GetInt(LoggedOutKey) == 1)
			{
				return;
			}
			PlayerPrefs.SetInt(LoggedOutKey, 0);
			Social.localUser.Authenticate(success =>
			{
				SetSocialLogged(success);
				if (success && connect)
				{
					ConnectSocial();
				}
			});
		}

		/// <summary>
		/// Links the game account to the signed-in social user; signs in first when nobody is.
		/// </summary>
		public void ConnectSocial()
		{
			if (!IsSocialLogged)
			{
				AuthenticateSocial(false, true);
				return;
			}
			Game.ConnectionManager.SendDataAndRegister<LinkSocialAccountRequest, LinkSocialAccountReply>(new LinkSocialAccountRequest { socialId = Social.localUser.id }, reply =>
			{
				if (reply.linked != IsAccountLinked)
				{
					IsAccountLinked = reply.linked;
					if (accountLinkedChanged != null)
					{
						accountLinkedChanged(IsAccountLinked);
					}
				}
			});
		}

		/// <summary>
		/// onFinished tells whether a signed-in player was logged out.
		/// </summary>
		public void LogOut(Action<bool> onFinished)
		{
			bool wasLogged = IsSocialLogged;
			PlayerPrefs.SetInt(LoggedOutKey, 1);
			SetSocialLogged(false);
			onFinished(wasLogged);
		}

		private void SetSocialLogged(bool logged)
		{
			if (logged == IsSocialLogged)
			{
				return;
			}
			IsSocialLogged = logged;
			if (socialLoginChanged != null)
			{
				socialLoginChanged(logged);
			}
		}
	}
}
