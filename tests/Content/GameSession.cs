using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Assets.Code;
using Assets.Code.Managers;
using Assets.Code.Model.Proto;
using GameServer;
using UnityEngine;
using Xunit;

namespace Tests.Content
{
    /// <summary>
    /// The game started as the engine starts it, with the game server stand-in on the configured ports and the player
    /// preferences in a folder of the test's own. Dispose ends both.
    /// </summary>
    internal sealed class GameSession : IDisposable
    {
        private readonly string preferencesFolder;
        private readonly bool ownsPreferences;

        /// <summary>
        /// beforeStart runs once the game object exists and before its first frame (where the managers start).
        /// </summary>
        public GameSession(Action<Game> beforeStart = null, string preferencesFolder = null)
        {
            ownsPreferences = preferencesFolder == null;
            this.preferencesFolder = preferencesFolder ?? NewPreferencesFolder();
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", this.preferencesFolder);
            PlayerPrefs.Reload();

            Game = new GameObject("Game").AddComponent<Game>();
            Server = new Server(Game.ConfigManager.ServerPort, new Uri(Game.ConfigManager.HttpAddress).Port);
            Server.Start();
            // The tests do the login's part themselves: the login the game starts with gets no reply.
            Server.Handle<LoginRequest>((session, request) => null);
            beforeStart?.Invoke(Game);
            Engine.Frame(0.02f);
        }

        public Game Game { get; }

        public Server Server { get; }

        public static string NewPreferencesFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "preferences-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The content from the bundled model, as the login does when the server's hash is the bundled one.
        /// </summary>
        public void LoadBundledContent()
        {
            Game.ContentManager.SetupWithContentReply(null, ContentManager.GetCachedContentHash());
        }

        /// <summary>
        /// A login reply carrying the server's player.
        /// </summary>
        public LoginReply LoginReply()
        {
            var reply = new LoginReply { playerId = 1, modelMD5 = ContentManager.GetCachedContentHash() };
            Server.Player.Fill(reply);
            return reply;
        }

        public void Login(LoginReply reply)
        {
            Game.PlayerManager.OnLoginReply(reply);
            Game.PlayerManager.ApplyLoginReply();
        }

        public void RunFramesUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                Engine.Frame(0.02f);
                Thread.Sleep(1);
            }
            Assert.True(done(), "not done in time");
        }

        public void Dispose()
        {
            Engine.Shutdown();
            Server.Dispose();
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
            PlayerPrefs.Reload();
            if (ownsPreferences)
            {
                Directory.Delete(preferencesFolder, true);
            }
        }
    }
}
