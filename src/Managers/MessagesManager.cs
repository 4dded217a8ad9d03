using System;
using System.Collections.Generic;
using Assets.Code.Managers.Network;

namespace Assets.Code.Managers
{
	/// <summary>
	/// The messages the server sends for the player to see, queued in the order they come until they are shown. Each
	/// kind of message is registered with the way it is shown (the window state that shows it); the messages that come
	/// before the player is logged in are queued once the player is. newMessage tells when one is queued.
	/// </summary>
	public class MessagesManager : AbstractGameManager
	{
		public event Action newMessage;

		private readonly Queue<Action> messages = new Queue<Action>();

		/// <summary>
		/// Queues each message of type T the server sends; show shows it.
		/// </summary>
		public void Register<T>(Action<T> show)
		{
			ResponseListener<T>.ResponseAfterPlayerInit(message => Enqueue(() => show(message)), Game.PlayerManager, Game.ConnectionManager);
		}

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

		private void Enqueue(Action show)
		{
			messages.Enqueue(show);
			if (newMessage != null)
			{
				newMessage();
			}
		}
	}
}
