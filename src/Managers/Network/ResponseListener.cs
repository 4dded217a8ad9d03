using System;
using System.Collections.Generic;
using Assets.Code.Sockets;

namespace Assets.Code.Managers.Network
{
	/// <summary>
	/// Hands the messages of type T that the server pushes to a handler. Those that arrive before the
	/// player is initialized are held and handed over, in order, once it is.
	/// </summary>
	public class ResponseListener<T>
	{
		private readonly Action<T> handler;
		private List<T> heldMessages = new List<T>();

		private ResponseListener(Action<T> handler)
		{
			this.handler = handler;
		}

		public static void ResponseAfterPlayerInit(Action<T> handler, PlayerManager playerManager, ConnectionManager connectionManager)
		{
			var listener = new ResponseListener<T>(handler);
			playerManager.initialized += listener.OnPlayerInitialized;
			connectionManager.Register<T>(listener.OnMessage);
		}

		private void OnMessage(T message)
		{
			if (heldMessages != null)
			{
				heldMessages.Add(message);
			}
			else
			{
				handler(message);
			}
		}

		private void OnPlayerInitialized()
		{
			if (heldMessages != null)
			{
				List<T> messages = heldMessages;
				heldMessages = null;
				messages.ForEach(handler);
			}
		}
	}
}
