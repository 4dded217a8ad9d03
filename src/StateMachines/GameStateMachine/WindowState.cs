/*
 * Binds a game state to one on-screen window and drives that window through the state's lifecycle:
 * creation shows it, start fills it, pause and resume toggle its paused flag and its event
 * subscriptions, and stop closes it. Filling is put off in two cases: while a subclass still
 * awaits its external model, and while the window's game object is inactive, in which case
 * OnGameObjectActivated retries. Status-bar and window events are routed to other states through
 * ChangeState. Callers can register typed result listeners. A result stored by SetResult or
 * SetResultAndRemain reaches them when the state goes back, before the close listeners and
 * stateClosed fire.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dallato;
using UnityEngine;
using Assets.Code.Gui;
using Assets.Code.Model;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Events.ClanEvents;
using Assets.Code.Model.Player;
using Assets.Code.StateMachines.Animations;
using Assets.Code.StateMachines.CoreStateMachine;
using Assets.Code.Utils;

namespace Assets.Code.StateMachines.GameStateMachine
{
    public abstract class WindowState : GameState
    {
        /// <summary>
        /// One registered result callback. accept is a Predicate&lt;T&gt; or null, and null matches
        /// any value of the type. listener is an Action&lt;T&gt; or a parameterless Action, and
        /// passParameters says which of the two, so the call gets the right argument array.
        /// </summary>
        private class ResultListener
        {
            public Delegate listener;
            public Delegate accept;
            public bool passParameters;
        }

        public OrderedDelegate destroyed = new OrderedDelegate();
        public OrderedDelegate stateClosed = new OrderedDelegate();
        /// <summary>
        /// Listeners grouped by the result type they registered for. A result reaches every group
        /// whose key type it can be assigned to, so a key of object receives every result.
        /// </summary>
        private readonly Dictionary<Type, List<ResultListener>> typeToResultListener = new Dictionary<Type, List<ResultListener>>();
        /// <summary>
        /// Scratch lists that NotifyAboutResult clears and refills on each delivery, kept as fields
        /// so delivery does not build new lists.
        /// </summary>
        private readonly List<Delegate> resultDelegates = new List<Delegate>(10);
        private readonly List<Delegate> noParameterDelegates = new List<Delegate>(10);
        private readonly List<Action> onCloseListeners = new List<Action>();
        /// <summary>
        /// Argument array passed to DynamicInvoke for parameterless listeners.
        /// </summary>
        private readonly object[] emptyParameterList = new object[0];

        /// <summary>
        /// Set by NotifyExternalStateModel. Until then SetupWindow does nothing for states whose
        /// NeedExternalStateModel is true.
        /// </summary>
        private bool externalStateModel;
        /// <summary>
        /// True when SetupWindow found the window's game object inactive; OnGameObjectActivated
        /// then repeats the setup.
        /// </summary>
        private bool needSetupWindow;
        /// <summary>
        /// Last stored result wrapped in a one-element array so it can be handed straight to
        /// DynamicInvoke. Null means no result, and each new call replaces the previous result.
        /// </summary>
        private object[] resultObject;

        public abstract Window Window { get; }

        /// <summary>
        /// The native back button closes the state only while a window exists and the window
        /// manager shows no throbber.
        /// </summary>
        protected override bool CloseOnNativeBackButtonClicked => Window != null && !Game.WindowManager.HasThrobber;
        protected abstract bool NeedExternalStateModel { get; }

        protected virtual void OnWindowSetup() { }

        protected virtual void OnWindowDestroyed()
        {
            destroyed.Invoke();
        }

        #region Create Window

        protected virtual void ShowWindow() { }

        #endregion

        #region Close Window

        /// <summary>
        /// Raises destroyed through OnWindowDestroyed before asking the window manager to close the
        /// window, so destroyed handlers run while the window has not yet been closed.
        /// </summary>
        protected virtual void CloseWindow()
        {
            OnWindowDestroyed();
            Game.WindowManager.CloseWindow(Window);
        }

        /// <summary>
        /// Results and close listeners are notified first, then stateClosed. Runs from both
        /// GoBackToPreviousState and SetResult.
        /// </summary>
        protected virtual void BeforeClose()
        {
            NotifyOnClose();
            stateClosed.Invoke();
        }

        #endregion

        #region Menu Point

        protected override void OnCreateState()
        {
            base.OnCreateState();

            ShowWindow();
        }

        protected override void OnStartState()
        {
            base.OnStartState();

            // States that need an external model are filled later, from NotifyExternalStateModel.
            if (!NeedExternalStateModel)
            {
                SetupWindow();
            }
        }

        protected override void OnResumeState()
        {
            base.OnResumeState();

            if (Window != null)
            {
                Window.NotifyPaused(false);
            }

            // Listeners are attached on every resume and detached on every pause, so window and
            // status-bar events reach this state only while it is active. Each handler added in
            // AttachStandardListeners needs its matching removal in DetachStandardListeners, or it
            // is subscribed once more on each resume.
            AttachStandardListeners();
        }

        protected override void OnPauseState()
        {
            if (Window != null)
            {
                Window.NotifyPaused(true);
            }

            base.OnPauseState();

            DetachStandardListeners();
        }

        protected override void OnStopState()
        {
            base.OnStopState();

            // Stopping closes the window, which also raises destroyed.
            if (Window != null)
            {
                CloseWindow();
            }
        }

        protected override void OnDestroyState()
        {
            base.OnDestroyState();
            LifetimeDispatcher.DetachFromSource();
        }

        protected override void GoBackToPreviousState()
        {
            // Delivers any stored result and the close notifications before the base class leaves
            // the state.
            BeforeClose();
            base.GoBackToPreviousState();
        }

        #endregion

        #region State changes animations

        /// <summary>
        /// Maps the transition type to the animation name the window defines; any other type gets
        /// an empty name.
        /// </summary>
        public override string GetDefaultAnimation(AnimationType animationType)
        {
            switch (animationType)
            {
                case AnimationType.OldStateAnimation:
                    return Window.OldStateAnimation;
                case AnimationType.NewStateAnimation:
                    return Window.NewStateAnimation;
                case AnimationType.PauseStateAnimation:
                    return Window.PauseStateAnimation;
                case AnimationType.ResumeStateAnimation:
                    return Window.ResumeStateAnimation;
                default:
                    return "";
            }
        }

        public override BaseStateAnimation GetAnimation(string animationName)
        {
            return Window.GetAnimation(animationName);
        }

        public override void BeforeAnimation(AnimationType type)
        {
            base.BeforeAnimation(type);

            // The window's IsDuringStateAnimation flag stays true from BeforeAnimation until the
            // matching AfterAnimation.
            Window.IsDuringStateAnimation = true;
            Window.BeforeAnimation(type);
        }

        public override void AfterAnimation(AnimationType type)
        {
            base.AfterAnimation(type);

            Window.IsDuringStateAnimation = false;
            Window.AfterAnimation(type);
        }

        public override bool IsForcedToBeOnTopDuringStateAnimation
        {
            get
            {
                // Reading gives false when no window exists.
                return Window != null && Window.IsForcedToBeOnTopDuringStateAnimation;
            }
            set
            {
                Window.IsForcedToBeOnTopDuringStateAnimation = value;
            }
        }

        #endregion

        /// <summary>
        /// Fills the window with data. A state that needs an external model returns here until its
        /// Setup has run. Once the model has arrived but the window object is inactive,
        /// needSetupWindow is set and the work waits for OnGameObjectActivated. When setup
        /// proceeds, the snapshot from the window's BeforeSetup is handed back to AfterSetup, and
        /// SetupWindowImplementation and OnWindowSetup run between the two calls.
        /// </summary>
        protected void SetupWindow()
        {
            if (Window == null || (!externalStateModel && NeedExternalStateModel))
            {
                return;
            }

            if (Window.gameObject.activeInHierarchy)
            {
                needSetupWindow = false;
                Hashtable state = Window.BeforeSetup();
                SetupWindowImplementation();
                OnWindowSetup();
                Window.AfterSetup(state);
            }
            else
            {
                needSetupWindow = true;
            }
        }

        protected virtual void SetupWindowImplementation()
        {
            SetupStatusBar();
        }

        protected virtual void SetupStatusBar()
        {
            // Skipped when Content is null.
            if (Content == null)
            {
                return;
            }

            SimpleAmountNotification[] notifications = {
                Game.PlayerManager.UnreadInboxMessagesNotification,
                Game.PlayerManager.NewClanInvitesNotification,
            };

            // Passes the current level's content and the next level's, for example levels 7 and 8
            // for a player at level 7, along with the player, collection, achievement, inbox,
            // clan-invite, championship and duel ranking models.
            Window.StatusBar.Setup(Content,
                Game.PlayerManager.Player,
                Game.FisheryManager.AllClaimableCollectionsCountModel,
                Game.AchievementManager.Achievements,
                notifications,
                Game.ChampionshipManager.ChampionshipProgress,
                Game.DuelsManager.RankingNotification,
                Content.GetLevel(Game.PlayerManager.Player.Profile.Level),
                Content.GetLevel(Game.PlayerManager.Player.Profile.Level + 1));
        }

        /// <summary>
        /// Called by subclasses once their model is stored. It lifts the external-model gate and
        /// attempts the setup at once.
        /// </summary>
        protected void NotifyExternalStateModel()
        {
            externalStateModel = true;
            SetupWindow();
        }

        protected static void DoNothing() { }

        protected override void CreateDispatcher()
        {
            base.CreateDispatcher();

            // Reads Window.prestigePointsClicked directly, so this depends on Window already being
            // set when the dispatcher is created.
            Dispatcher.RegisterEvent(Window.prestigePointsClicked, OnPrestigePointsClicked, 100);
        }

        private void AttachStandardListeners()
        {
            Window.StatusBar.showPlayerProfile += OnShowPlayerProfile;
            Window.StatusBar.showChampionship += OnShowChampionship;
            Window.StatusBar.showBiggestFishRanking += OnShowBiggestFishRanking;
            Window.StatusBar.showPvp += OnShowPvp;

            Window.closeWindowEvent += OnCloseButtonClicked;
            Window.StatusBar.showInAppPurchases += GoToInAppPurchaseCategoryFromStatusBar;
            Window.StatusBar.showScrInAppPurchases += GoToScInAppPurchaseCategoryFromStatusBar;

            Window.fishTapped += OnFishTaped;
            Window.boosterTapped += OnBoosterTapped;
            Window.perkPreviewTaped += OnPerkPreviewTaped;
            Window.leagueTaped += OnLeagueTaped;
            
            Window.openPlayerProfile += OnOpenPlayerProfile;
            Window.lureInfo += OnLureInfo;
            Window.lureUpgrade += OnLureUpgrade;
            Window.openClanInfo += OnOpenClanInfo;

            Window.inbox += OnInbox;

            // After subscribing, the window re-evaluates which of its elements are disabled.
            Window.RefreshDisableElements();
        }

        private void DetachStandardListeners()
        {
            Window.StatusBar.showPlayerProfile -= OnShowPlayerProfile;
            Window.StatusBar.showChampionship -= OnShowChampionship;
            Window.StatusBar.showBiggestFishRanking -= OnShowBiggestFishRanking;
            Window.StatusBar.showPvp -= OnShowPvp;

            Window.closeWindowEvent -= OnCloseButtonClicked;
            Window.StatusBar.showInAppPurchases -= GoToInAppPurchaseCategoryFromStatusBar;
            Window.StatusBar.showScrInAppPurchases -= GoToScInAppPurchaseCategoryFromStatusBar;

            Window.fishTapped -= OnFishTaped;
            Window.perkPreviewTaped -= OnPerkPreviewTaped;
            Window.leagueTaped -= OnLeagueTaped;
            Window.boosterTapped -= OnBoosterTapped;
            Window.openPlayerProfile -= OnOpenPlayerProfile;
            Window.lureInfo -= OnLureInfo;
            Window.lureUpgrade -= OnLureUpgrade;
            Window.openClanInfo -= OnOpenClanInfo;
            Window.inbox -= OnInbox;
        }

        #region User interface callback

        #region Route of overall pages

        protected virtual void OnBackButtonClicked()
        {
            GoBackToPreviousState();
        }

        protected virtual void OnCloseButtonClicked()
        {
            GoBackToPreviousState();
        }

        #endregion

        #region StatusBar

        protected virtual void OnShowPlayerProfile()
        {
            ChangeState<MyProfileState>().ShowProfileTab();
        }

        protected virtual void OnShowChampionship()
        {
            ChangeState<ChampionshipWindowState>();
        }

        protected virtual void OnShowBiggestFishRanking()
        {
            ChangeState<RankWindowState>();
        }

        protected virtual void OnShowPvp() { }

        private void GoToInAppPurchaseCategoryFromStatusBar()
        {
            GoToInAppPurchaseCategory(ShopEnterModel.FromHC);
        }

        protected virtual void GoToInAppPurchaseCategory(ShopEnterModel enterModel)
        {
            // Does nothing until the first part of the tutorial is finished. Otherwise it opens
            // the shop on the in-app purchase category and records how the shop was entered.
            if (Game.TutorialManager.FirstPartFinished)
            {
                var state = ChangeStateFromStatusBarAction<ShopWindowState>();
                state.ShowCategory(Enums.ShopItemType.IN_APP_PURCHASE).SetupEnterModel(enterModel);
            }
        }

        private void GoToScInAppPurchaseCategoryFromStatusBar()
        {
            GoToScInAppPurchaseCategory(ShopEnterModel.FromSC);
        }

        protected virtual void GoToScInAppPurchaseCategory(ShopEnterModel enterModel)
        {
            // Same tutorial gate as above, opening the soft currency category instead.
            if (Game.TutorialManager.FirstPartFinished)
            {
                var state = ChangeStateFromStatusBarAction<ShopWindowState>();
                state.ShowCategory(Enums.ShopItemType.SOFT_CURRENCY).SetupEnterModel(enterModel);
            }
        }

        #endregion

        #region Windows callback

        private void OnBoosterTapped(BoosterPopupModel model)
        {
            // A booster tied to a specific rod card opens the rod purchase state; any other
            // booster opens the generic booster popup.
            if (model.BoosterParams.SpecifiedRodCard != null)
            {
                ChangeState<GearBuyRodState>().Setup(model);
            }
            else
            {
                ChangeState<BoosterPopupState>().Setup(model);
            }
        }

        private void OnPrestigePointsClicked()
        {
            ClanEventModel model = Game.ClanEventManager.MainEvent;

            // The all-rewards window opens only when a main clan event exists.
            if (model != null)
            {
                ChangeState<ClanEventAllRewardsWindowState>().Setup(model);
            }
        }

        private void OnClanInfoClicked(ClanModel model)
        {
            // A clan model with a null name is treated as a clan that does not exist. The window
            // is set up again and the failure state shows the matching translated error.
            if (model.Name == null)
            {
                SetupWindow();
                ChangeState<ClanRequestFailedWindowState>().Setup("", Enums.ApplyToClanResultHelper.GetTranslation(Enums.ApplyToClanResult.ErrorClanDoesntExist));
            }
            else
            {
                ChangeState<ClanDetailWindowState>().Setup(model);
            }
        }

        protected virtual void OnOpenClanInfo(long clanId)
        {
            // Refreshes the clan manager first, and only in its callback fetches the clan, whose
            // result goes to OnClanInfoClicked.
            Game.ClanManager.Refresh(() => { Game.ClanManager.GetClanInfo(clanId, OnClanInfoClicked, null); });
        }

        protected virtual void OnOpenPlayerProfile(string playerId)
        {
            Game.PlayerManager.OpenPlayerProfile(playerId);
        }

        protected virtual void OnPerkPreviewTaped(List<BasePerkModel> perks)
        {
            ChangeState<PerkListPopupState>().Setup(perks);
        }

        protected virtual void OnLeagueTaped(LeagueContentModel league)
        {
            ChangeState<RankInfoWindowState>();
        }

        protected virtual void OnLureUpgrade(LureModel lureModel) { }

        protected virtual void OnInbox()
        {
            ChangeState<InboxState>();
        }
        #endregion

        protected virtual void ShowFishInfoState(CardAlbumWindowState.Model model)
        {
            ChangeState<CardAlbumWindowState>().Setup(model);
        }

        public virtual void OnFusionFinished(LureModel lureModel) { }

        /// <summary>
        /// Hook that lets subclasses change how status-bar actions switch state; by default it is a
        /// plain ChangeState.
        /// </summary>
        protected virtual S ChangeStateFromStatusBarAction<S>() where S : State, new()
        {
            return ChangeState<S>();
        }

        private void OnLureInfo(LureModel lureModel)
        {
            CardDetailWindowState state = ChangeState<CardDetailWindowState>();
            // The detail state is given this state as its caller before it receives the lure.
            state.SetupCallingState(this);
            state.Setup(lureModel);
        }

        protected virtual void OnFishTaped(FishContentModel model)
        {
            // Opens the card album on the backpack lure whose id matches the tapped fish's lure,
            // together with all backpack lures and the currently visible fish.
            ShowFishInfoState(new CardAlbumWindowState.Model()
            {
                Lures = Game.PlayerManager.Player.Backpack.Lures,
                VisibleFish = Game.FisheryManager.VisibleFish,
                InitialLure = Game.PlayerManager.Player.Backpack.GetLure(model.Lure.Id)
            });
        }

        #endregion

        /// <summary>
        /// Subscribed to the window's gameObjectActivated. Completes a setup that SetupWindow put
        /// off while the object was inactive.
        /// </summary>
        protected void OnGameObjectActivated()
        {
            if (needSetupWindow)
            {
                SetupWindow();
            }
        }

        #region Window results logics

        protected void DoRegisterForResultWithPredicate<T>(Delegate onResult, Predicate<T> predicate, bool passParameters)
        {
            // Stores onResult under typeof(T). When predicate is not null, it is invoked with the
            // result and must return true for onResult to be called.
            Helper.GetListFromDictionary(typeToResultListener, typeof(T)).Add(new ResultListener
            {
                accept = predicate,
                listener = onResult,
                passParameters = passParameters
            });
        }

        protected void DoRegisterForResultWithExpectedValue<T>(Delegate onResult, T expectedValue, bool passParameters)
        {
            // Matches by Equals. For example, registering with an enum value Confirm calls
            // onResult only when the result equals Confirm.
            DoRegisterForResultWithPredicate<T>(onResult, o => o.Equals(expectedValue), passParameters);
        }

        protected void DoRegisterForResult<T>(Delegate onResult, bool passParameters)
        {
            DoRegisterForResultWithPredicate<T>(onResult, null, passParameters);
        }

        protected void DoRegisterOnClose(Action onClose)
        {
            // Close listeners run on each close, whether or not a result was set.
            onCloseListeners.Add(onClose);
        }

        protected void SetResult(object result)
        {
            // Stores the result and notifies listeners through BeforeClose. It then calls the base
            // GoBackToPreviousState directly, so the override does not run BeforeClose a second
            // time.
            SetResultAndRemain(result);

            BeforeClose();
            base.GoBackToPreviousState();
        }

        protected void SetResultAndRemain(object result)
        {
            // Stores the result without leaving; it is delivered when the state later closes
            // through GoBackToPreviousState or SetResult.
            resultObject = new[] {result};
        }

        private void NotifyOnClose()
        {
            NotifyAboutResult();
            NotifyAboutClose();
        }

        private void NotifyAboutResult()
        {
            if (resultObject == null)
            {
                return;
            }

            // Only result types whose listener key is assignable from this runtime type are used.
            // A result of a class derived from B reaches listeners registered for B and for
            // object, but not listeners for an unrelated type.
            Type resultType = resultObject[0].GetType();

            resultDelegates.Clear();
            noParameterDelegates.Clear();

            typeToResultListener.Where(pair => pair.Key.IsAssignableFrom(
                    resultType))
                .ForEach(pair => AddAccepted(
                    resultDelegates,
                    noParameterDelegates,
                    pair.Value));

            // Every accepted listener that takes the result runs before any parameterless one,
            // whatever order they registered in.
            resultDelegates.ForEach(d => d.DynamicInvoke(resultObject));
            noParameterDelegates.ForEach(d => d.DynamicInvoke(emptyParameterList));
        }

        private void NotifyAboutClose()
        {
            onCloseListeners.ForEach(d => d.Invoke());
        }

        private void AddAccepted(ICollection<Delegate> withParameters, ICollection<Delegate> noParameters, IEnumerable<ResultListener> listeners)
        {
            // A null predicate accepts the result. Otherwise the predicate is called with the
            // stored result array, and its boolean return decides.
            listeners.Where(
                    l => l.accept == null || (bool)l.accept.DynamicInvoke(resultObject).Equals(true))
                .ForEach(l =>
                {
                    if (l.passParameters)
                    {
                        withParameters.Add(l.listener);
                    }
                    else
                    {
                        noParameters.Add(l.listener);
                    }
                });
        }

        #endregion
    }
}
