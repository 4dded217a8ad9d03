using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
    /// The game started as the engine starts it, with the game server stand-in, and the player preferences in a folder
    /// of the test's own. The game's resources are the bundled ones but for the settings, which point it at the
    /// server on free loopback ports. Dispose ends both.
    /// </summary>
    internal sealed class GameSession : IDisposable
    {
        private readonly string preferencesFolder;
        private readonly bool ownsPreferences;
        private readonly string resourcesFolder = Path.Combine(Path.GetTempPath(), "resources-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// beforeStart runs once the game object exists and before its first frame (where the managers start). With
        /// login, the game's own login gets the server's reply, and the start goes on as it does in the game.
        /// serverSetup runs once the server exists, before it answers anything.
        /// </summary>
        public GameSession(Action<Game> beforeStart = null, string preferencesFolder = null, bool login = false, Action<Server> serverSetup = null)
        {
            ownsPreferences = preferencesFolder == null;
            this.preferencesFolder = preferencesFolder ?? NewPreferencesFolder();
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", this.preferencesFolder);
            PlayerPrefs.Reload();
            UseResourcesWithFreePorts();

            Game = new GameObject("Game").AddComponent<Game>();
            Server = new Server(Game.ConfigManager.ServerPort, new Uri(Game.ConfigManager.HttpAddress).Port);
            serverSetup?.Invoke(Server);
            Server.Start();
            // Else the tests do the login's part themselves: the login the game starts with gets no reply.
            if (!login)
            {
                Server.Handle<LoginRequest>((session, request) => null);
            }
            beforeStart?.Invoke(Game);
            Engine.Frame(0.02f);
        }

        public Game Game { get; }

        public Server Server { get; }

        private void UseResourcesWithFreePorts()
        {
            Directory.CreateDirectory(resourcesFolder);
            foreach (string file in Directory.GetFiles(Resources.Root))
            {
                File.Copy(file, Path.Combine(resourcesFolder, Path.GetFileName(file)));
            }
            int port = FreePort(), httpPort = FreePort();
            File.WriteAllText(Path.Combine(resourcesFolder, "config.json"),
                "{ \"serverHost\": \"127.0.0.1\", \"serverPort\": " + port + ", \"httpAddress\": \"http://127.0.0.1:" + httpPort + "/\", " +
                "\"assetBundlesUrl\": \"http://127.0.0.1:" + httpPort + "/bundles/\", \"forcedAuth\": \"\" }");
            Environment.SetEnvironmentVariable("UNITY_RESOURCES_PATH", resourcesFolder);
        }

        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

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
        /// A login reply carrying the server's player and the player's story quests.
        /// </summary>
        public LoginReply LoginReply()
        {
            var reply = new LoginReply { playerId = 1, modelMD5 = ContentManager.GetCachedContentHash() };
            Server.Player.Fill(reply);
            Server.Claims.FillStoryQuests(reply.storyQuests);
            return reply;
        }

        public void Login(LoginReply reply)
        {
            Game.PlayerManager.OnLoginReply(reply);
            Game.PlayerManager.ApplyLoginReply();
        }

        public void RunFramesUntil(Func<bool> done, double seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(seconds))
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
            Environment.SetEnvironmentVariable("UNITY_RESOURCES_PATH", null);
            PlayerPrefs.Reload();
            Directory.Delete(resourcesFolder, true);
            if (ownsPreferences)
            {
                Directory.Delete(preferencesFolder, true);
            }
        }
    }
}
