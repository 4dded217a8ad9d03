/*
 * Keeps player preferences in a local file named "config" and saves them again on every update
 * they raise. The quality level is kept as an enum name string, and the counters for automatic
 * quality adaptation are kept alongside it. While quality is not yet stable, QualityLevel writes
 * go through a QualityAdapter, and the explicit IAdaptable setter writes directly.
 */
using System;

using Assets.Code.Enums;
using Assets.Code.Managers.Network;
using Assets.Code.Managers.Quality;
using Assets.Code.Model;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using Assets.Code.Utils.Logging;

using UnityEngine;

namespace Assets.Code.Managers {
    public class PlayerPreferencesManager : AbstractGameManager, IAdaptable<QualityLevel> {
        private const string TAG = "PlayerPreferencesManager";
        private static readonly string FILE_PATH = "config";
        private QualityAdapter qualityLevelAdapter;

        private PlayerPreferences preferences;

        public override void OnGameStarted() {
            base.OnGameStarted();
            // A missing file, or one that fails to deserialize, is replaced by fresh preferences,
            // which are saved at once.
            if (FileUtils.FileExists(FILE_PATH)) {
                try {
                    preferences = FileUtils.LoadFromFile<PlayerPreferences>(FILE_PATH);
                }
                catch (System.Runtime.Serialization.SerializationException ex) {
                    Log.Exception(this.gameObject, TAG, "Loading PlayerPreferences serialization exception", ex);
                    CreateNewPlayerPreferences();
                }
            }
            else {
                CreateNewPlayerPreferences();
            }

            // The subscription is made before ApplyPatches, so any update raised by the patches is
            // written to disk.
            preferences.update += OnPlayerPreferencesUpdated;
            preferences.ApplyPatches();
        }

        public override void OnGameModelAvailable() {
            base.OnGameModelAvailable();
            // The adapter exists only while quality is not stable. Without it, the QualityLevel
            // setter writes straight through.
            if (!IsQualityStabilized) {
                qualityLevelAdapter = new QualityAdapter(this, RequiredStabilityLevel);
            }
        }

        private void OnPlayerPreferencesUpdated() {
            FileUtils.SaveToFile(preferences, FILE_PATH);
        }

        private void CreateNewPlayerPreferences() {
            preferences = new PlayerPreferences();
            OnPlayerPreferencesUpdated();
        }

        public PlayerPreferences Preferences {
            get { return preferences; }
        }

        public QualityLevel QualityLevel {
            // Enum.Parse throws when the stored string is not a QualityLevel name.
            get { return (QualityLevel) Enum.Parse(typeof(QualityLevel), preferences.QualityLevel); }
            set {
                if (qualityLevelAdapter != null) {
                    qualityLevelAdapter.SetLevel(value);
                }
                else {
                    SetQualityLevel(value);
                }
            }
        }

        public bool IsInitialized {
            get { return preferences != null; }
        }

        public int Flickering {
            set { preferences.QualityAdaptationFlickering = value; }
            get { return preferences.QualityAdaptationFlickering; }
        }

        public int Stability {
            set { preferences.QualityAdaptationStability = value; }
            get { return preferences.QualityAdaptationStability; }
        }

        public bool LastMoveWasDown {
            set { preferences.QualityAdaptationLastChangeWasDown = value; }
            get { return preferences.QualityAdaptationLastChangeWasDown; }
        }

        /// <summary>
        /// Writes the level directly, with no adapter, unlike the public QualityLevel setter.
        /// </summary>
        QualityLevel IAdaptable<QualityLevel>.Level {
            get { return QualityLevel; }
            set { SetQualityLevel(value); }
        }

        /// <summary>
        /// For example, with Stability 3 and a required level of 5 this is false, so both managers
        /// keep adapting quality.
        /// </summary>
        public bool IsQualityStabilized {
            get { return Stability >= RequiredStabilityLevel; }
        }

        public int RequiredStabilityLevel {
            get { return Content.Settings.QualityAdapt.RequiredStabilityLevel; }
        }

        public string Language {
            set { preferences.Language = value; }
            get { return preferences.Language; }
        }

        private void SetQualityLevel(QualityLevel level) {
            preferences.QualityLevel = level.ToString();
        }

        public bool FBQualityHD {
            get { return preferences.FBQualityHD; }
            set { preferences.FBQualityHD = value; }
        }
    }
}
