using Assets.Code.Enums;
using Assets.Code.Model.Proto;
using Assets.Code.Sockets;
using Tests.Content;
using Xunit;

namespace Tests.Clans
{
    /// <summary>
    /// The game with its content and a logged-in player, its connection known to the server as that player.
    /// </summary>
    internal static class ClanGame
    {
        public static GameSession Start()
        {
            var session = new GameSession();
            session.LoadBundledContent();
            LoginReply reply = session.LoginReply();
            session.Login(reply);
            LogIn(session, session.Game.ConnectionManager, reply.playerId);
            return session;
        }

        /// <summary>
        /// Logs a connection in as a player: the server then takes its requests as that player's (Session.PlayerId), as
        /// the server's login does.
        /// </summary>
        public static void LogIn(GameSession session, ConnectionManager connection, int playerId)
        {
            session.Server.Handle<LoginRequest>((client, request) =>
            {
                int id;
                if (!int.TryParse(request.authId, out id))
                {
                    // The login the game starts with: the test logs in by player id.
                    return null;
                }
                client.PlayerId = id;
                return new LoginReply { playerId = client.PlayerId };
            });
            LoginReply reply = null;
            connection.SendDataAndRegister<LoginRequest, LoginReply>(new LoginRequest { authId = playerId.ToString() }, r => reply = r);
            session.RunFramesUntil(() => reply != null);
        }

        /// <summary>
        /// The player joins Open Waters (Data/clans.json), an open clan, and the clan is refreshed: its events come with it.
        /// </summary>
        public static void Join(GameSession session)
        {
            ApplyToClanResult? joined = null;
            session.Game.ClanManager.ApplyToClan(1, result => joined = result);
            session.RunFramesUntil(() => joined != null);
            Assert.Equal(ApplyToClanResult.Joined, joined);
            Run(session, session.Game.ClanManager.Refresh);
        }

        /// <summary>
        /// Makes a request whose callback says it is done, and runs frames until it is.
        /// </summary>
        public static void Run(GameSession session, System.Action<System.Action> request)
        {
            bool done = false;
            request(() => done = true);
            session.RunFramesUntil(() => done);
        }
    }
}
