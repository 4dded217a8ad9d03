using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Code.Components.StatusBar;
using Assets.Code.Enums;
using Assets.Code.Model;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Content.Fish;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.StateMachines.Animations;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
    /// <summary>
    /// A screen or popup that a window state shows. WindowManager puts it on its layer and keeps it in the stack of
    /// open windows; the window raises what the player does in it as events for its state.
    /// </summary>
    [RequireComponent(typeof(Widget))]
    public class Window : MonoBehaviour
    {
        [SerializeField] private List<WindowTag> tags = new List<WindowTag>();
        [SerializeField] private WindowLayer layer = WindowLayer.WINDOW;
        [SerializeField] private StatusBarElementInjector statusBar;
        [SerializeField] private ButtonInjector closeButton;

        [SerializeField] private string oldStateAnimation = "";
        [SerializeField] private string newStateAnimation = "";
        [SerializeField] private string pauseStateAnimation = "";
        [SerializeField] private string resumeStateAnimation = "";

        private readonly StatusBar noStatusBar = new StubStatusBar();
        private readonly Dictionary<Type, Action> sharedWindowDetaches = new Dictionary<Type, Action>();

        public event Action closeWindowEvent;

        /// <summary>
        /// Raised each time the window's object becomes active, so a setup held back while it was inactive can run.
        /// </summary>
        public event Action gameObjectActivated;

        public event Action<FishContentModel> fishTapped;
        public event Action<List<BasePerkModel>> perkPreviewTaped;
        public event Action<LeagueContentModel> leagueTaped;
        public event Action<string> openPlayerProfile;
        public event Action<LureModel> lureInfo;
        public event Action<LureModel> lureUpgrade;
        public event Action<long> openClanInfo;
        public event Action inbox;
        public event Action<BoosterPopupModel> boosterTapped;

        public OrderedDelegate prestigePointsClicked = new OrderedDelegate();

        /// <summary>
        /// An element of the window asks for a booster's popup; the window's state opens it.
        /// </summary>
        public void OnBoosterTapped(BoosterPopupModel model)
        {
            if (boosterTapped != null)
            {
                boosterTapped(model);
            }
        }

        public bool HasTag(WindowTag tag)
        {
            return tags.Contains(tag);
        }

        public WindowLayer Layer
        {
            get { return layer; }
        }

        /// <summary>
        /// The window's status bar; a window without one gives a bar that shows nothing and raises nothing.
        /// </summary>
        public virtual StatusBar StatusBar
        {
            get { return statusBar != null ? (StatusBar)statusBar : noStatusBar; }
        }

        public bool IsDuringStateAnimation { get; set; }

        public bool IsForcedToBeOnTopDuringStateAnimation { get; set; }

        public string OldStateAnimation
        {
            get { return oldStateAnimation; }
        }

        public string NewStateAnimation
        {
            get { return newStateAnimation; }
        }

        public string PauseStateAnimation
        {
            get { return pauseStateAnimation; }
        }

        public string ResumeStateAnimation
        {
            get { return resumeStateAnimation; }
        }

        protected virtual void Awake()
        {
            if (closeButton != null)
            {
                closeButton.clicked += OnCloseButtonClicked;
            }
        }

        protected virtual void Start()
        {
        }

        protected virtual void OnEnable()
        {
            if (gameObjectActivated != null)
            {
                gameObjectActivated();
            }
        }

        protected virtual void OnDisable()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        /// <summary>
        /// Called by the window's state once WindowManager has created the window, before its setup.
        /// </summary>
        public virtual void OnCreated()
        {
        }

        public void NotifyPaused(bool paused)
        {
        }

        /// <summary>
        /// The state animation of the name (one of the names the window gives for its state changes) among the
        /// window's children; null if it has none.
        /// </summary>
        public BaseStateAnimation GetAnimation(string animationName)
        {
            foreach (BaseStateAnimation animation in GetComponentsInChildren<BaseStateAnimation>(true))
            {
                if (animation.animationName == animationName)
                {
                    return animation;
                }
            }
            return null;
        }

        /// <summary>
        /// Switches off the window's elements that the content disables, named by their game objects.
        /// </summary>
        public void RefreshDisableElements()
        {
            ContentModel content = Game.Instance.content;
            if (content == null)
            {
                return;
            }
            foreach (Transform element in GetComponentsInChildren<Transform>(true))
            {
                if (content.GetDisableElement(element.name) != null)
                {
                    element.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Runs before the state sets the window up; what it returns is handed to AfterSetup.
        /// </summary>
        public virtual Hashtable BeforeSetup()
        {
            return new Hashtable();
        }

        public virtual void AfterSetup(Hashtable values)
        {
        }

        public virtual void BeforeAnimation(AnimationType type)
        {
        }

        public virtual void AfterAnimation(AnimationType type)
        {
        }

        /// <summary>
        /// The shared window of this type, which SharedWindowManager keeps; the first time this window gets it, attach
        /// is called, and detach is called when this window destroys it.
        /// </summary>
        protected T GetSharedWindow<T>(Action<T> attach, Action<T> detach) where T : SharedWindow
        {
            T window = SharedWindowManager.Instance.Get<T>();
            if (window != null && !sharedWindowDetaches.ContainsKey(typeof(T)))
            {
                attach(window);
                sharedWindowDetaches[typeof(T)] = () => detach(window);
            }
            return window;
        }

        protected void CreateSharedWindow<T>() where T : SharedWindow
        {
            SharedWindowManager.Instance.Create<T>();
        }

        protected void DestroySharedWindow<T>() where T : SharedWindow
        {
            Action detach;
            if (sharedWindowDetaches.TryGetValue(typeof(T), out detach))
            {
                sharedWindowDetaches.Remove(typeof(T));
                detach();
            }
            SharedWindowManager.Instance.Destroy<T>();
        }

        /// <summary>
        /// An element of the window asks for a player's profile; the window's state opens it.
        /// </summary>
        protected void OpenPlayerProfile(string playerId)
        {
            if (openPlayerProfile != null)
            {
                openPlayerProfile(playerId);
            }
        }

        /// <summary>
        /// An element of the window asks for a lure's detail; the window's state opens it.
        /// </summary>
        public void OnLureInfo(LureModel lureModel)
        {
            if (lureInfo != null)
            {
                lureInfo(lureModel);
            }
        }

        /// <summary>
        /// The close button: the window's state decides what closing means.
        /// </summary>
        protected virtual void OnCloseButtonClicked()
        {
            if (closeWindowEvent != null)
            {
                closeWindowEvent();
            }
        }
    }
}
