using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Assets.Code;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Proto;
using Assets.Code.StateMachines.GameStateMachine;
using Assets.Code.Utils;
using GameServer;
using Tests.Content;
using UnityEngine;
using Xunit;

namespace Tests.Login
{
    /// <summary>
    /// The start, from Game to WaitForAssetsState, against the game server stand-in over loopback, with the player
    /// preferences (and so the texts' cache) in a folder of the test's own. The game's resources are the bundled ones
    /// but for the settings, which point it at the server on free loopback ports.
    /// </summary>
    public class LoginTests : IDisposable
    {
        private readonly string preferencesFolder = Directory.CreateTempSubdirectory("login-preferences").FullName;
        private readonly string resourcesFolder = Directory.CreateTempSubdirectory("login-resources").FullName;
        private readonly Server server;
        private readonly int port = GameSession.FreePort();
        private readonly int httpPort = GameSession.FreePort();
        private Game game;

        public LoginTests()
        {
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", preferencesFolder);
            PlayerPrefs.Reload();
            foreach (string file in Directory.GetFiles(Resources.Root))
            {
                File.Copy(file, Path.Combine(resourcesFolder, Path.GetFileName(file)));
            }
            LogInAs("");
            Environment.SetEnvironmentVariable("UNITY_RESOURCES_PATH", resourcesFolder);
            server = new Server(port, httpPort);
            server.Start();
        }

        public void Dispose()
        {
            Engine.Shutdown();
            server.Dispose();
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", null);
            Environment.SetEnvironmentVariable("UNITY_RESOURCES_PATH", null);
            PlayerPrefs.Reload();
            Directory.Delete(preferencesFolder, true);
            Directory.Delete(resourcesFolder, true);
        }

        /// <summary>
        /// Has the game log in with an auth id of its settings (forcedAuth); empty: the device's.
        /// </summary>
        private void LogInAs(string authId)
        {
            File.WriteAllText(Path.Combine(resourcesFolder, "config.json"),
                "{ \"serverHost\": \"127.0.0.1\", \"serverPort\": " + port + ", \"httpAddress\": \"http://127.0.0.1:" + httpPort + "/\", " +
                "\"assetBundlesUrl\": \"http://127.0.0.1:" + httpPort + "/bundles/\", \"forcedAuth\": \"" + authId + "\" }");
        }

        private void RunFramesUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                Engine.Frame(0.02f);
                Thread.Sleep(1);
            }
            Assert.True(done(), "not reached in time");
        }

        private void StartUntilWaitingForAssets()
        {
            game = new GameObject("Game").AddComponent<Game>();
            RunFramesUntil(() => game.GameStateMachine.CurrentState is WaitForAssetsState);
        }

        private static LockitLanguage Texts(string text)
        {
            var lockit = new LockitLanguage();
            lockit.sentences.Add(new LockitSentence { id = "noRodsToUse", text = text });
            return lockit;
        }

        [Fact]
        public void TheStartLogsInLoadsTextsAndContentAppliesThePlayerAndWaitsForAssets()
        {
            StartUntilWaitingForAssets();

            Assert.Equal("You have no rod to use.", Lockit.GetLockit("noRodsToUse"));
            Assert.Equal(StoryQuestViewType.Mainscreen, game.content.Settings.StoryQuestView);
            Assert.Equal("Angler", game.PlayerManager.Player.Profile.Name);
            Assert.False(PlayerPrefs.HasKey("lockit.hash.en"));
        }

        [Fact]
        public void TextsSentWithTheLoginAreTaken()
        {
            server.Login.HttpLockitSupported = false;
            server.Login.SetLockit("en", Texts("inline"));

            StartUntilWaitingForAssets();

            Assert.Equal("inline", Lockit.GetLockit("noRodsToUse"));
            Assert.False(PlayerPrefs.HasKey("lockit.hash.en"));
        }

        [Fact]
        public void CachedTextsWithTheServersHashAreTaken()
        {
            PlayerPrefs.SetString("lockit.hash.en", GameServer.Content.ComputeHash(server.Login.GetLockitData("en")));
            PlayerPrefs.SetString("lockit.data.en", ProtoUtils.EncodeMessage(Texts("cached")).EncodeHex());

            StartUntilWaitingForAssets();

            Assert.Equal("cached", Lockit.GetLockit("noRodsToUse"));
        }

        [Fact]
        public void NewerTextsComeOverHttpAsADeltaAndAreCached()
        {
            byte[] newer = ProtoUtils.EncodeMessage(Texts("newer"));
            server.Login.SetLockit("en", Texts("newer"));

            StartUntilWaitingForAssets();

            Assert.Equal("newer", Lockit.GetLockit("noRodsToUse"));
            Assert.Equal(GameServer.Content.ComputeHash(newer), PlayerPrefs.GetString("lockit.hash.en"));
            Assert.Equal(newer, PlayerPrefs.GetString("lockit.data.en").DecodeHex());
        }

        [Fact]
        public void ContentWithPatchesComesOverHttpAsADelta()
        {
            LogInAs("player-with-patch");

            StartUntilWaitingForAssets();

            Assert.Equal(1002, game.PlayerManager.PlayerId);
            Assert.Equal(StoryQuestViewType.Window, game.content.Settings.StoryQuestView);
        }

        [Fact]
        public void AnHttpErrorWhileLoadingContentIsRetriedAndTheLoginGoesOn()
        {
            LogInAs("player-with-patch");
            int failures = 1;
            server.Route("model/content", request => failures-- > 0 ? null : server.Content.DeltaFor(request));

            StartUntilWaitingForAssets();

            Assert.Equal(-1, failures);
            Assert.Equal(StoryQuestViewType.Window, game.content.Settings.StoryQuestView);
        }
    }
}
