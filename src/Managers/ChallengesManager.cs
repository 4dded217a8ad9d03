using System;
using System.Collections.Generic;
using Assets.Code.Model;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The status of the current challenge. While the status request task runs, the status is asked for again after
	/// each reply: at the live interval while the player takes part in a running challenge, else at the normal one.
	/// </summary>
	public class ChallengesManager : AbstractGameManager
	{
		public event Action<ChallengeStatusModel> statusReceived;

		private List<Action<ChallengeStatusModel>> waiting = new List<Action<ChallengeStatusModel>>();
		private bool taskRunning;
		private int taskId;
		private bool requestSent;

		/// <summary>
		/// Null until the first status arrives.
		/// </summary>
		public ChallengeStatusModel Status { get; private set; }

		/// <summary>
		/// Starts asking for the status now and again after every reply, until Pause; does nothing while running.
		/// </summary>
		public void SendStatusRequestTask()
		{
			if (taskRunning)
			{
				return;
			}
			taskRunning = true;
			SendStatusRequest(false);
		}

		public void Pause()
		{
			taskRunning = false;
			Timer.RemoveTask(taskId);
		}

		public override void OnGameStopped()
		{
			base.OnGameStopped();
			Pause();
		}

		/// <summary>
		/// Gives the status known, or the next one to arrive. With checkAutoLogin the status is asked for anew, and the
		/// server enters the player in a running challenge not yet joined.
		/// </summary>
		public void GetCurrentStatus(Action<ChallengeStatusModel> onStatus, bool checkAutoLogin)
		{
			if (Status != null && !checkAutoLogin)
			{
				onStatus(Status);
				return;
			}
			waiting.Add(onStatus);
			if (checkAutoLogin || !requestSent)
			{
				SendStatusRequest(checkAutoLogin);
			}
		}

		private void SendStatusRequest(bool autoLogin)
		{
			requestSent = true;
			Game.ConnectionManager.SendDataAndRegister<ChallengeStatusRequest, ChallengeStatusReply>(new ChallengeStatusRequest { autoLogin = autoLogin }, OnStatusReply);
		}

		private void OnStatusReply(ChallengeStatusReply reply)
		{
			requestSent = false;
			Status = new ChallengeStatusModel(reply);
			List<Action<ChallengeStatusModel>> callbacks = waiting;
			waiting = new List<Action<ChallengeStatusModel>>();
			callbacks.ForEach(callback => callback(Status));
			if (statusReceived != null)
			{
				statusReceived(Status);
			}
			if (taskRunning)
			{
				// One request waits at a time, however many replies come in.
				Timer.RemoveTask(taskId);
				taskId = Timer.AddTask(() => SendStatusRequest(false), Status.IsLive ? Content.Settings.ChallengeLiveRequestInterval : Content.Settings.ChallengeNormalRequestInterval);
			}
		}
	}
}
