using System;
using System.Diagnostics;
using System.Threading;
using Assets.Code;
using GameServer;
using Tests.Content;
using UnityEngine;

namespace Tests.Managers
{
    /// <summary>The game and the game server stand-in, the player logged in with the server's player data and story quests.</summary>
    public abstract class LoggedInGame : IDisposable
    {
        private protected readonly GameSession session = new GameSession();
        protected readonly Game game;
        protected readonly Server server;

        protected LoggedInGame()
        {
            game = session.Game;
            server = session.Server;
            session.LoadBundledContent();
            session.Login(session.LoginReply());
        }

        public void Dispose()
        {
            session.Dispose();
        }

        /// <summary>Runs frames for the given time, so that every reply sent meanwhile has been handled.</summary>
        protected static void RunFramesFor(double seconds)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < TimeSpan.FromSeconds(seconds))
            {
                Engine.Frame(0.02f);
                Thread.Sleep(1);
            }
        }

        protected long Resource(Assets.Code.Enums.ResourceType type)
        {
            return game.PlayerManager.Player.Resources.GetAmount(type);
        }
    }
}
