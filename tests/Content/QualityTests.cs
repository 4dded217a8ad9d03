using System;
using Assets.Code.Enums;
using UnityEngine;
using Xunit;

namespace Tests.Content
{
    public class QualityTests : IDisposable
    {
        /// <summary>
        /// Each test class instance gets its own preferences folder, deleted in Dispose.
        /// </summary>
        private readonly string preferences = GameSession.NewPreferencesFolder();

        public QualityTests()
        {
            // GPU memory in MB for the quality choice; cleared in Dispose so later tests do not
            // see it.
            Environment.SetEnvironmentVariable("UNITY_GRAPHICS_MEMORY", "1500");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("UNITY_GRAPHICS_MEMORY", null);
            System.IO.Directory.Delete(preferences, true);
        }

        [Fact]
        public void WithNoSavedLevelTheGpuMemoryChoosesAgainstTheContentsQualityLevels()
        {
            using (var session = new GameSession(preferencesFolder: preferences))
            {
                session.LoadBundledContent();

                // 1500 MB reaches BEAUTIFUL (1024) but not FANTASTIC (2048).
                Assert.Equal(QualityLevel.BEAUTIFUL, session.Game.QualityManager.QualityLevel);
                // The chosen level is applied to Unity's quality settings by its enum value.
                Assert.Equal((int) QualityLevel.BEAUTIFUL, QualitySettings.GetQualityLevel());
                Assert.Equal(60, Application.targetFrameRate);
            }
        }

        [Fact]
        public void ASavedLevelIsUsedAsItIs()
        {
            using (var session = new GameSession(preferencesFolder: preferences))
            {
                // Saved in this session and read back by the next one through the same folder.
                session.Game.PlayerPreferencesManager.QualityLevel = QualityLevel.SIMPLE;
            }

            using (var session = new GameSession(preferencesFolder: preferences))
            {
                // The saved SIMPLE wins over the 1500 MB that would otherwise give BEAUTIFUL.
                session.LoadBundledContent();

                Assert.Equal(QualityLevel.SIMPLE, session.Game.QualityManager.QualityLevel);
            }
        }

        [Fact]
        public void PreferencesPersistThroughPlayerPrefsAndUnreadableOnesStartAfresh()
        {
            using (var session = new GameSession(preferencesFolder: preferences))
            {
                session.Game.PlayerPreferencesManager.Language = "fa";
            }

            using (var session = new GameSession(preferencesFolder: preferences))
            {
                Assert.Equal("fa", session.Game.PlayerPreferencesManager.Language);
                // Overwrite the stored config with broken JSON; the next session drops it and
                // starts with defaults.
                PlayerPrefs.SetString("config", "{ not preferences");
            }

            using (var session = new GameSession(preferencesFolder: preferences))
            {
                Assert.Equal("", session.Game.PlayerPreferencesManager.Language);
            }
        }
    }
}
