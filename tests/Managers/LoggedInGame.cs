using System;
using System.Diagnostics;
using System.Threading;
using Assets.Code;
using Assets.Code.Managers;
using Assets.Code.Model.Proto;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests.Managers
{
    /// <summary>The game and the game server stand-in, the player logged in with the server's player data and story quests.</summary>
    public abstract class LoggedInGame : IDisposable
    {
        private readonly Tests.Content.GameSession session = new Tests.Content.GameSession();
        protected readonly Game game;
        protected readonly Server server;

        protected LoggedInGame()
        {
            game = session.Game;
            server = session.Server;
            var login = new LoginReply();
            server.Player.Fill(login);
            server.Claims.FillStoryQuests(login.storyQuests);
            game.ContentManager.SetupWithContentReply(null, ContentManager.GetCachedContentHash());
            game.PlayerManager.OnLoginReply(login);
            game.PlayerManager.ApplyLoginReply();
        }

        public void Dispose()
        {
            session.Dispose();
        }

        protected static void RunFramesUntil(Func<bool> done, double seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(seconds))
            {
                Engine.Frame(0.02f);
                Thread.Sleep(1);
            }
            Assert.True(done(), "no answer in time");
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
