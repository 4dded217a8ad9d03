// Stand-in for the game server: the connections, the dispatch from request type to handler, and HTTP.
// A frame, as the client's ConnectionManager writes it:
//   4 bytes  length of the rest of the frame (big-endian)
//   4 bytes  request id (big-endian), given back in the reply; 0 when the client matches the reply by type
//   1 byte   length of the type name, then the type name (the message class's name, UTF-8)
//   the message, protobuf-encoded
// A message the server sends on its own (a push) has id 0.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;

namespace GameServer
{
    public class Server : IDisposable
    {
        private readonly TcpListener listener;
        private readonly HttpListener http = new HttpListener();
        private readonly List<Session> sessions = new List<Session>();

        /// <summary>Request type name to handler; a handler gives the reply, or null for none. Each area adds its requests.</summary>
        private readonly Dictionary<string, Func<Session, byte[], object>> handlers = new Dictionary<string, Func<Session, byte[], object>>();

        /// <summary>HTTP path (as "model/content") to the body it answers; a path not here, or a null body, answers 404.</summary>
        private readonly Dictionary<string, Func<HttpListenerRequest, byte[]>> routes = new Dictionary<string, Func<HttpListenerRequest, byte[]>>();

        public Server(int port, int httpPort)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            Content = new Content(this);
            Player = new Player(this);
            var rewards = new Rewards(Content, Player);
            Clans = new Clans(this, Content, Player, rewards);
            Events = new Events(this, Content, Clans);
            new Payments(this, Content);
            Duels = new Duels(this, rewards);
            var shop = new Shop(this, Content, rewards);
            new Buffs(this, Content, Player);
            Claims = new Claims(this, Content, rewards);
            new Rankings(this);
            new Account(this);
            Login = new Login(this, Content, Player);
            new Bundles(this, Content);
            new Offers(this, shop);
            new Tutorial(this);
        }

        /// <summary>The game's content, which the login reply names by its hash.</summary>
        public Content Content { get; }

        /// <summary>The clans and their members.</summary>
        public Clans Clans { get; }

        /// <summary>The clan events and short events running, and the contributions to them.</summary>
        public Events Events { get; }

        /// <summary>The player's data, which the login reply carries.</summary>
        public Player Player { get; }

        /// <summary>The duels, the duel rankings and the boosters duels give.</summary>
        public Duels Duels { get; }

        /// <summary>Answers HTTP requests for the path (as "model/content") with what handler gives (null: 404).</summary>
        public void Route(string path, Func<HttpListenerRequest, byte[]> handler)
        {
            routes[path] = handler;
        }

        /// <summary>The rewards the player claims for progress, and the player's story quests.</summary>
        public Claims Claims { get; }

        /// <summary>The login, and the texts the game loads with it.</summary>
        public Login Login { get; }

        /// <summary>Answers requests of type TRequest with what handler gives (null: no reply).</summary>
        public void Handle<TRequest>(Func<Session, TRequest, object> handler)
        {
            handlers[typeof(TRequest).Name] = (session, payload) => handler(session, Serializer.Deserialize<TRequest>(new MemoryStream(payload)));
        }

        /// <summary>Sends a message, on the server's own, to the connections of the player.</summary>
        public void PushTo(int playerId, object message)
        {
            lock (sessions) sessions.FindAll(s => s.PlayerId == playerId).ForEach(s => s.Push(message));
        }

        public void Start()
        {
            listener.Start();
            http.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            new Thread(ServeHttp) { IsBackground = true }.Start();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var session = new Session(this, listener.AcceptTcpClient());
                    lock (sessions) sessions.Add(session);
                    session.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            // Stopped before this thread first waited for a connection.
            catch (InvalidOperationException) { }
        }

        /// <summary>Runs the handler of a request, one request at a time over all connections, so handlers share the server's state safely.</summary>
        internal object Dispatch(Session session, string type, byte[] payload)
        {
            Func<Session, byte[], object> handler;
            if (!handlers.TryGetValue(type, out handler))
            {
                Console.WriteLine("Game server stand-in: no handler for " + type);
                return null;
            }
            lock (handlers) return handler(session, payload);
        }

        internal void Remove(Session session)
        {
            lock (sessions) sessions.Remove(session);
        }

        private void ServeHttp()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = http.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                try
                {
                    Answer(context);
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
                // The listener closed while the answer was being written.
                catch (InvalidOperationException) { }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            Func<HttpListenerRequest, byte[]> route;
            byte[] body = null;
            string path = context.Request.Url.AbsolutePath.Trim('/');
            // A route ending in '/' answers every path under it.
            if (routes.TryGetValue(path, out route) || routes.TryGetValue(path.Substring(0, path.IndexOf('/') + 1), out route))
            {
                lock (handlers) body = route(context.Request);
            }
            if (body == null)
            {
                context.Response.StatusCode = 404;
            }
            else
            {
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Stop();
            http.Close();
            lock (sessions) sessions.ForEach(s => s.Close());
        }
    }
}
