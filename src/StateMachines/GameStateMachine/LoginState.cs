/*
 * Runs the login step of startup. On resume it waits for app link data from analytics. It then
 * builds a login request from the auth id, device info, language and cached content and lockit
 * hashes, and sends it. The reply starts two loads: lockit text and game content. Each is read
 * locally when hashes match, or fetched by an HTTP POST that retries after a pause on failure. A
 * semaphore created with count 2 joins the loads. Its release callback applies the reply, moves to
 * WaitForAssetsState and requests Appsflyer events, whose reply logs each event name.
 */
using Assets.Code.Managers;
using Assets.Code.Managers.Analytics;
using Assets.Code.Model;
using Assets.Code.Model.Proto;
using Assets.Code.StaticDebug;
using Assets.Code.Utils;
using Dallato;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public class LoginState : GameState
    {
        protected override void OnResumeState()
        {
            base.OnResumeState();

            // The login request is built and sent only from this callback, so login waits until
            // app link data has been delivered.
            Game.AnalyticsManager.GetAppLinkData(OnAppLinkDataAvailable);
        }

        void OnAppLinkDataAvailable(ICollection<AppLinkDataModel> appLinkDatas)
        {
            foreach (AppLinkDataModel appLinkData in appLinkDatas)
            {
                Debug.Log(appLinkData.Url);
            }

            string fbAccessToken = null;

            Game.AnalyticsManager.LogStartingEvent(StartingEvent.AppLinkAvailable);

            var loginRequest = new LoginRequest
            {
                authId = Game.ConfigManager.ForcedAuth ?? Game.NativeManager.GetAuthId(),
                deviceInfo = new DeviceInfo
                {
                    modelId = SystemInfo.deviceModel,
                    graphicsMemorySize = Game.QualityManager.GraphicsMemorySize,
                    graphicsShaderLevel = Game.QualityManager.GraphicsShaderLevel,
                    processorCount = Game.QualityManager.ProcessorCount,
                    processorFrequency = Game.QualityManager.ProcessorFrequency,
                    systemMemorySize = Game.QualityManager.SystemMemorySize,
                    screenWidth = Game.QualityManager.ScreenWidth,
                    screenHeight = Game.QualityManager.ScreenHeight
                },
                osVersion = SystemInfo.operatingSystem,
                facebookUserId = Game.FacebookManager.UserId,
                osType = Game.NativeManager.OperatingSystemType,
                language = Game.LockitManager.GetLanguage(),
                modelHash = ContentManager.GetCachedContentHash(),
                fbAccessToken = fbAccessToken,
                platform = Game.NativeManager.Platform,
                requestLockits = false,
                lockitHash = Game.LockitManager.GetLanguageHash(Game.LockitManager.GetLanguage()),
                defaultLockitHash = Game.LockitManager.GetDefaultLanguageHash()
            };

            // Every entry is logged above, but only entries whose IsInitialized is true are copied
            // into the request.
            loginRequest.appLinkData.AddRange(appLinkDatas
                .Where(appLinkData => appLinkData.IsInitialized)
                .Select(appLinkData =>
                    new AppLinkData
                    {
                        url = appLinkData.Url,
                        targetUrl = appLinkData.TargetUrl,
                        referral = appLinkData.Referral
                    }));

            Game.ConnectionManager.SendDataAndRegister<LoginRequest, LoginReply>(loginRequest, OnLoginReply);
        }

        void OnLoginReply(LoginReply reply)
        {
            StaticDebugCollector.NotifyLogin(reply.playerId);

            // The count matches the two loaders started below. Each loader calls its onFinish
            // exactly once, including after retries, so adding another loader means raising this
            // count.
            var semaphore = new Semaphore(2);

            LoadLockits(reply, semaphore.Decreament);
            LoadContent(reply, semaphore.Decreament);

            semaphore.OnRelease(true, () =>
            {
                Game.AnalyticsManager.LogStartingEvent(StartingEvent.LoginFinished);
                Game.PlayerManager.OnLoginReply(reply);
                Game.PlayerManager.ApplyLoginReply();
                // The login reply is applied to the player manager before the state changes, so
                // the next state starts with player data in place.
                ChangeStateAndRemoveMeFromHistory<WaitForAssetsState>();
                Game.Instance.ConnectionManager.SendDataAndRegister<RequestAppsflyerEvents, AppsflyerEvents>(new RequestAppsflyerEvents(), OnApplsflyerEvents);
            });
        }

        void OnApplsflyerEvents(AppsflyerEvents msg)
        {
            // Each server-supplied event name is forwarded as a simple analytics event.
            foreach (var eventName in msg.events)
            {
                Game.Instance.AnalyticsManager.LogSimpleEvent(eventName);
            }
        }

        void LoadContent(LoginReply loginReply, Action onFinish)
        {
            Debug.Log("Loading content, client hash: " + ContentManager.GetCachedContentHash() + ", server hash: " + loginReply.modelMD5);

            // Local content is used only when the server hash equals the cached hash and there are
            // no patches. Any patch forces an HTTP download even when the hashes match.
            if (loginReply.modelMD5 == ContentManager.GetCachedContentHash() && loginReply.absinthePatches.Count == 0)
            {
                Debug.Log("Content is up to date, read local");
                // Null data is passed here, which the log above describes as reading content
                // locally.
                Game.ContentManager.SetupWithContentReply(null, loginReply.modelMD5);
                DelegateHelper.Invoke(onFinish);
                return;
            }

            StartCoroutine(SendContentHttpRequest(loginReply, onFinish));
        }

        IEnumerator SendContentHttpRequest(LoginReply loginReply, Action onFinish)
        {
            Debug.Log("[Content] Loading content via http");
            var url = new Uri(new Uri(Game.ConfigManager.HttpAddress), "model/content");

            var patches = "";
            // Each patch is UTF-8 encoded, then Base64 encoded, and the results are joined with
            // ";" without a trailing separator. For example, patches "a" and "b" give "YQ==;Yg==",
            // and no patches give an empty field.
            for (var i = 0; i < loginReply.absinthePatches.Count; i++)
            {
                patches += Convert.ToBase64String(Encoding.UTF8.GetBytes(loginReply.absinthePatches[i]));
                if(i < loginReply.absinthePatches.Count-1)
                {
                    patches += ";";
                }
            }

            Debug.Log("[Content] url = " + url);

            var form = new WWWForm();
            // Both hashes are sent so the server can compare the client's cached content with the
            // expected model.
            form.AddField("client_hash", ContentManager.GetCachedContentHash());
            form.AddField("server_hash", loginReply.modelMD5);
            form.AddField("absinthe_patches", patches);

            using (UnityWebRequest www = UnityWebRequest.Post(url, form))
            {
                yield return www.SendWebRequest();

                if (www.isNetworkError || www.isHttpError)
                {
                    // The request is sent again, after the pause a failed bundle waits, so that
                    // onFinish is still called once it succeeds, letting the semaphore release and
                    // the login continue.
                    Debug.LogError("[Content] Error during load conntent " + www.error + ", " + www.responseCode);
                    yield return new WaitForSeconds(AssetBundleManager.TimeToRetry);
                    StartCoroutine(SendContentHttpRequest(loginReply, onFinish));
                    yield break;
                }

                var data = www.downloadHandler.data;
                Debug.Log("[Content] Content data received, bytes count: " + data.Length);

                Game.ContentManager.SetupWithContentReply(www.downloadHandler.data, loginReply.modelMD5);

                DelegateHelper.Invoke(onFinish);
            }
        }

        void LoadLockits(LoginReply loginReply, Action onFinish)
        {
            // The cache, bundled-file and HTTP paths run only when the reply carries no inline
            // lockits and the server supports HTTP lockits. Otherwise the reply's lockit list is
            // applied directly below.
            if (loginReply.lockits.Count == 0 && loginReply.isHttpLockitSupported)
            {
                // Cache entries are stored in PlayerPrefs under keys suffixed with the language
                // id, so each language keeps its own hash and data.
                var cachedHash = PlayerPrefs.GetString("lockit.hash." + loginReply.supportedLanguage, "");
                if (AllowCacheLockit && cachedHash == loginReply.lockitHash)
                {
                    var bytes = PlayerPrefs.GetString("lockit.data." + loginReply.supportedLanguage, "").DecodeHex();
                    Debug.Log("[Lockit] Getting lockit from cache");
                    var lockit = ProtoUtils.DecodeMessage<LockitLanguage>(bytes);
                    Game.LockitManager.SetupWithLockitReply(lockit.sentences);
                    DelegateHelper.Invoke(onFinish);
                    return;
                }

                // When the client cannot supply its own language data, an empty array serves as
                // the base. Its hash is still computed and sent, and it is the base the HTTP delta
                // is applied to.
                var data = new byte[0];

                if (loginReply.isClientLockitSupported)
                {
                    data = Game.LockitManager.GetLanguageData(loginReply.supportedLanguage);
                }
                var clientHash = Game.LockitManager.ComputeHash(data);

                // A matching hash means the locally available language bytes already equal the
                // server's version, so no request is needed.
                if (clientHash == loginReply.lockitHash)
                {
                    Debug.Log("[Lockit] lockit.bytes is up to date with server");
                    var lockit = ProtoUtils.DecodeMessage<LockitLanguage>(data);
                    Game.LockitManager.SetupWithLockitReply(lockit.sentences);
                    DelegateHelper.Invoke(onFinish);
                    return;
                }

                // The client hash and base bytes are passed along because the HTTP response is a
                // delta that must be decoded against exactly these bytes.
                StartCoroutine(SendLockitHttpRequest(loginReply, clientHash, data, onFinish));
                return;
            }

            Game.LockitManager.SetupWithLockitReply(loginReply.lockits);
            DelegateHelper.Invoke(onFinish);
        }

        IEnumerator SendLockitHttpRequest(LoginReply loginReply, string clientHash, byte[] lockitData, Action onFinish)
        {
            Debug.Log("[Lockit] Loading lockit via http");
            var url = new Uri(new Uri(Game.ConfigManager.HttpAddress), "model/lockit");
            var languageId = loginReply.supportedLanguage;
            // The server hash is captured here so it can be stored as the cache key once decoding
            // succeeds.
            var serverHash = loginReply.lockitHash;

            Debug.Log("[Lockit] URL: " + url);

            var form = new WWWForm();
            form.AddField("languageId", languageId);
            form.AddField("clientHash", clientHash);

            using (UnityWebRequest request = UnityWebRequest.Post(url, form))
            {
                yield return request.SendWebRequest();

                if (request.isNetworkError || request.isHttpError)
                {
                    Debug.LogError("Can not load translations: " + request.error + ", " + request.responseCode);
                    yield return new WaitForSeconds(AssetBundleManager.TimeToRetry);
                    // As with content, a fresh coroutine retries after the bundle retry pause and
                    // carries the same onFinish, so the semaphore still releases once.
                    StartCoroutine(SendLockitHttpRequest(loginReply, clientHash, lockitData, onFinish));
                    yield break;
                }

                byte[] patchedData = request.downloadHandler.data;

                var os = new MemoryStream();
                // The response body is a VCDiff delta. Decoding it against lockitData rebuilds the
                // full serialized LockitLanguage message.
                VCDiffDecoder.Decode(lockitData, patchedData, os);

                byte[] effectiveData = os.ToArray();

                Debug.Log("[Lockit] HTTP Response, bytes count: " + patchedData.Length);

                // The server hash is stored rather than the client hash, so the cache check in
                // LoadLockits matches on the next login. Data is hex-encoded because PlayerPrefs
                // stores strings.
                if (AllowCacheLockit)
                {
                    PlayerPrefs.SetString("lockit.hash." + languageId, serverHash);
                    PlayerPrefs.SetString("lockit.data." + languageId, effectiveData.EncodeHex());
                }

                var lockit = ProtoUtils.DecodeMessage<LockitLanguage>(effectiveData);
                Game.LockitManager.SetupWithLockitReply(lockit.sentences);
                DelegateHelper.Invoke(onFinish);
            }
        }

        /// <summary>
        /// This property always returns true, so the cache is always read and written.
        /// </summary>
        public bool AllowCacheLockit => true;
    }
}
