using System;
using System.Collections.Generic;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The messages waiting for the player to see, shown one at a time in the order they came; newMessage tells when
	/// one is queued. No kind of server message is shown this way yet, so the queue stays empty.
	/// </summary>
	public class MessagesManager : AbstractGameManager
	{
		public event Action newMessage;

		private readonly Queue<Action> messages = new Queue<Action>();

		public bool HasMessage()
		{
			return messages.Count > 0;
		}

		/// <summary>
		/// Shows the first message queued; the others wait for the next call, made when the player is back from it.
		/// </summary>
		public void ShowMessages()
		{
			if (messages.Count > 0)
			{
				messages.Dequeue()();
			}
		}
	}
}
