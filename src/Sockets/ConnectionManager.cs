// The connection to the game server: one TCP connection to ConfigManager's ServerHost:ServerPort,
// opened by the first message sent. Each message travels in a frame:
//   4 bytes  length of the rest of the frame (big-endian)
//   4 bytes  request id (big-endian); 0 when no reply is awaited by id
//   1 byte   length of the type name, then the type name (the message class's name, UTF-8)
//   the message, protobuf-encoded
// The server answers a request with the request's id. A frame with an id that no request awaits is
// handled by its type name: first by a reply awaited as asynchronous, then by the handlers registered
// for messages the server pushes. Frames are read on a background thread and handled on the main
// thread, in Update.
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Assets.Code.Managers;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Sockets
{
	/// <summary>
	/// Sends requests to the game server and calls the handlers of its replies and pushed messages on the main thread.
	/// </summary>
	public class ConnectionManager : AbstractGameManager
	{
		private const string RefreshRequestType = "RefreshRequest";

		private TcpClient client;
		private NetworkStream stream;
		private int lastRequestId;

		private readonly ConcurrentQueue<Frame> received = new ConcurrentQueue<Frame>();
		private readonly Dictionary<int, Action<byte[]>> replyHandlers = new Dictionary<int, Action<byte[]>>();
		private readonly Dictionary<string, Queue<Action<byte[]>>> asynchronousReplyHandlers = new Dictionary<string, Queue<Action<byte[]>>>();
		private readonly Dictionary<string, Action<byte[]>> messageHandlers = new Dictionary<string, Action<byte[]>>();

		private class Frame
		{
			public int id;
			public string type;
			public byte[] payload;
		}

		/// <summary>
		/// Sends a request that awaits no reply.
		/// </summary>
		public void SendData<TRequest>(TRequest request)
		{
			Send(0, typeof(TRequest).Name, ProtoUtils.EncodeMessage(request));
		}

		/// <summary>
		/// Sends a request; the server's reply to it is decoded and given to onReply.
		/// </summary>
		public void SendDataAndRegister<TRequest, TReply>(TRequest request, Action<TReply> onReply)
		{
			int id = ++lastRequestId;
			Send(id, typeof(TRequest).Name, ProtoUtils.EncodeMessage(request));
			replyHandlers[id] = payload => onReply(payload.DecodeMessage<TReply>());
		}

		/// <summary>
		/// Sends a request whose reply the server sends later on its own; onReply takes the next message of the reply's type.
		/// </summary>
		public void SendDataAndRegisterForAsynchronousReply<TRequest, TReply>(TRequest request, Action<TReply> onReply)
		{
			Send(0, typeof(TRequest).Name, ProtoUtils.EncodeMessage(request));
			Queue<Action<byte[]>> handlers;
			if (!asynchronousReplyHandlers.TryGetValue(typeof(TReply).Name, out handlers))
			{
				handlers = new Queue<Action<byte[]>>();
				asynchronousReplyHandlers[typeof(TReply).Name] = handlers;
			}
			handlers.Enqueue(payload => onReply(payload.DecodeMessage<TReply>()));
		}

		/// <summary>
		/// Asks the server to send again what it holds for the player. The request has no fields, so its message is empty.
		/// </summary>
		public void SendRefreshRequest()
		{
			Send(0, RefreshRequestType, new byte[0]);
		}

		/// <summary>
		/// Calls handler with every message of type T that the server pushes.
		/// </summary>
		public void Register<T>(Action<T> handler)
		{
			Action<byte[]> handlers;
			messageHandlers.TryGetValue(typeof(T).Name, out handlers);
			messageHandlers[typeof(T).Name] = handlers + (payload => handler(payload.DecodeMessage<T>()));
		}

		private void Update()
		{
			Frame frame;
			while (received.TryDequeue(out frame))
			{
				Handle(frame);
			}
		}

		private void Handle(Frame frame)
		{
			Action<byte[]> handler;
			Queue<Action<byte[]>> asynchronous;
			if (frame.id != 0 && replyHandlers.TryGetValue(frame.id, out handler))
			{
				replyHandlers.Remove(frame.id);
				handler(frame.payload);
			}
			else if (asynchronousReplyHandlers.TryGetValue(frame.type, out asynchronous) && asynchronous.Count > 0)
			{
				asynchronous.Dequeue()(frame.payload);
			}
			else if (messageHandlers.TryGetValue(frame.type, out handler))
			{
				handler(frame.payload);
			}
			else
			{
				Debug.LogWarning("ConnectionManager: no handler for " + frame.type);
			}
		}

		private void Send(int id, string type, byte[] payload)
		{
			if (client == null)
			{
				Connect();
			}
			byte[] name = Encoding.UTF8.GetBytes(type);
			byte[] data = new byte[9 + name.Length + payload.Length];
			BinaryPrimitives.WriteInt32BigEndian(data, data.Length - 4);
			BinaryPrimitives.WriteInt32BigEndian(data.AsSpan(4), id);
			data[8] = (byte)name.Length;
			name.CopyTo(data, 9);
			payload.CopyTo(data, 9 + name.Length);
			stream.Write(data, 0, data.Length);
		}

		private void Connect()
		{
			client = new TcpClient();
			client.NoDelay = true;
			client.Connect(Game.ConfigManager.ServerHost, Game.ConfigManager.ServerPort);
			stream = client.GetStream();
			var reader = new Thread(() => Read(stream));
			reader.IsBackground = true;
			reader.Start();
		}

		private void Read(NetworkStream from)
		{
			try
			{
				byte[] length = new byte[4];
				while (true)
				{
					from.ReadExactly(length);
					byte[] data = new byte[BinaryPrimitives.ReadInt32BigEndian(length)];
					from.ReadExactly(data);
					int nameLength = data[4];
					received.Enqueue(new Frame
					{
						id = BinaryPrimitives.ReadInt32BigEndian(data),
						type = Encoding.UTF8.GetString(data, 5, nameLength),
						payload = data.AsSpan(5 + nameLength).ToArray()
					});
				}
			}
			catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is EndOfStreamException)
			{
				if (from == stream)
				{
					Debug.LogWarning("ConnectionManager: the connection to the server closed");
				}
			}
		}

		private void OnDestroy()
		{
			if (client != null)
			{
				stream = null;
				client.Close();
				client = null;
			}
		}
	}
}
