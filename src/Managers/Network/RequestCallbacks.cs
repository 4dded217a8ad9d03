using System;

namespace Assets.Code.Managers.Network
{
	/// <summary>
	/// The two callbacks of a request that ends either way: ok or failed.
	/// </summary>
	public class RequestCallbacks
	{
		private readonly Action onOk;
		private readonly Action onFailed;

		public RequestCallbacks(Action onOk, Action onFailed)
		{
			this.onOk = onOk;
			this.onFailed = onFailed;
		}

		public void SignalOk()
		{
			if (onOk != null)
				onOk();
		}

		public void SignalFailed()
		{
			if (onFailed != null)
				onFailed();
		}
	}
}
