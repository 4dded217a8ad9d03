// Stand-in for the game server: one client's connection. Reads the client's frames (format in Server.cs),
// has each dispatched and sends the reply with the request's id; Push sends a message on the server's own.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ProtoBuf;

namespace GameServer
{
    public class Session
    {
        private readonly Server server;
        private readonly TcpClient client;
        private readonly NetworkStream stream;

        internal Session(Server server, TcpClient client)
        {
            this.server = server;
            this.client = client;
            stream = client.GetStream();
        }

        /// <summary>The player logged in on this connection; 0 before the login.</summary>
        public int PlayerId { get; set; }

        internal void Start()
        {
            new Thread(Read) { IsBackground = true }.Start();
        }

        /// <summary>Sends a message the client did not ask for (id 0).</summary>
        public void Push(object message)
        {
            Send(0, message);
        }

        private void Read()
        {
            try
            {
                var length = new byte[4];
                while (true)
                {
                    stream.ReadExactly(length);
                    var data = new byte[BinaryPrimitives.ReadInt32BigEndian(length)];
                    stream.ReadExactly(data);
                    int id = BinaryPrimitives.ReadInt32BigEndian(data);
                    string type = Encoding.UTF8.GetString(data, 5, data[4]);
                    object reply = server.Dispatch(this, type, data.AsSpan(5 + data[4]).ToArray());
                    if (reply != null) Send(id, reply);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                server.Remove(this);
                client.Close();
            }
        }

        private void Send(int id, object message)
        {
            var payload = new MemoryStream();
            Serializer.NonGeneric.Serialize(payload, message);
            byte[] name = Encoding.UTF8.GetBytes(message.GetType().Name);
            var data = new byte[9 + name.Length + payload.Length];
            BinaryPrimitives.WriteInt32BigEndian(data, data.Length - 4);
            BinaryPrimitives.WriteInt32BigEndian(data.AsSpan(4), id);
            data[8] = (byte)name.Length;
            name.CopyTo(data, 9);
            payload.ToArray().CopyTo(data, 9 + name.Length);
            lock (stream) stream.Write(data, 0, data.Length);
        }

        internal void Close()
        {
            client.Close();
        }
    }
}
