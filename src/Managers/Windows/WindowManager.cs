using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Enums;
using Assets.Code.Gui;
using Assets.Code.Gui.Transition;
using Assets.Code.StateMachines.CoreStateMachine;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Managers.Windows
{
	/// <summary>
	/// Creates the windows, puts each under its layer and keeps the stack of open windows, the last opened on top;
	/// and the throbber: shown over the windows while the game waits, for as long as any caller that asked for it has
	/// not hidden it.
	/// </summary>
	public class WindowManager : AbstractGameManager
	{
		/// <summary>
		/// Where the window prefabs are kept under Resources, as the content names an offer pack's window
		/// ("Windows/StarterOffer"); a window is found by its class name.
		/// </summary>
		private const string WindowsPath = "Windows/";
		private const string ThrobberPath = WindowsPath + "Throbber";

		private readonly List<Window> windows = new List<Window>();
		private int throbberCount;
		private int blockingThrobberCount;
		private bool mainscreenLoaded;
		private GameObject throbber;

		/// <summary>
		/// The window opened last and not closed yet; null when none is open.
		/// </summary>
		public Window TopWindow
		{
			get { return windows.LastOrDefault(); }
		}

		public T LoadWindow<T>() where T : Window
		{
			return Resources.Load<T>(WindowsPath + typeof(T).Name);
		}

		/// <summary>
		/// Makes the window from its prefab under its layer, puts it on top of the stack and plays its transitions in.
		/// </summary>
		public T CreateAndAddWindow<T>(T prefab) where T : Window
		{
			T window = Instantiate(prefab, GetLayer(prefab.Layer), false);
			windows.Add(window);
			DoTransitions(window, StateMachineTransitionType.IN, () => { });
			OnTopWindowChanged();
			return window;
		}

		/// <summary>
		/// Takes the window off the stack, plays its transitions out and then destroys it.
		/// </summary>
		public void CloseWindow(Window window)
		{
			if (!windows.Remove(window))
			{
				return;
			}

			DoTransitions(window, StateMachineTransitionType.OUT, () => Destroy(window.gameObject));
			OnTopWindowChanged();
		}

		/// <summary>
		/// Until the main screen has loaded, the splash screen covers the game, so a throbber asked for meanwhile is
		/// only counted; from now on it shows.
		/// </summary>
		public void OnMainscreenLoaded()
		{
			mainscreenLoaded = true;
			RefreshThrobber();
		}

		/// <summary>
		/// A blocking throbber also holds the player's input while it shows.
		/// </summary>
		public void ShowThrobber(bool blocking)
		{
			throbberCount++;
			if (blocking)
			{
				blockingThrobberCount++;
			}
			RefreshThrobber();
		}

		/// <summary>
		/// Hides the throbber of one ShowThrobber call; blocking ones are taken first.
		/// </summary>
		public void HideThrobber()
		{
			if (throbberCount == 0)
			{
				return;
			}

			throbberCount--;
			if (blockingThrobberCount > throbberCount)
			{
				blockingThrobberCount = throbberCount;
			}
			RefreshThrobber();
		}

		public bool HasThrobber
		{
			get { return throbberCount > 0; }
		}

		public bool IsInputBlockedByThrobber
		{
			get { return blockingThrobberCount > 0; }
		}

		/// <summary>
		/// The scene object tagged for the layer; without one, windows go to the top of the scene.
		/// </summary>
		private static Transform GetLayer(WindowLayer layer)
		{
			GameObject layerObject = GameObject.FindWithTag(WindowLayerUtils.GetWindowLayerTag(layer));
			return layerObject != null ? layerObject.transform : null;
		}

		/// <summary>
		/// Runs the window's transitions of the type together and calls onFinish once all have finished.
		/// </summary>
		private static void DoTransitions(Window window, StateMachineTransitionType type, Action onFinish)
		{
			List<WindowTransition> transitions = window.GetComponents<WindowTransition>().Where(t => t.Type == type).ToList();
			int running = transitions.Count;
			if (running == 0)
			{
				onFinish();
				return;
			}

			transitions.ForEach(transition => transition.DoTransition(window, () =>
			{
				running--;
				if (running == 0)
				{
					onFinish();
				}
			}));
		}

		private void OnTopWindowChanged()
		{
			Window top = TopWindow;
			if (top != null && SharedWindowManager.Instance != null)
			{
				SharedWindowManager.Instance.OnTopWindowChanged(top);
			}
			RefreshThrobber();
		}

		/// <summary>
		/// Shows the throbber over every window while it is asked for and the main screen has loaded, and hides it
		/// otherwise.
		/// </summary>
		private void RefreshThrobber()
		{
			bool visible = HasThrobber && mainscreenLoaded;
			if (throbber == null)
			{
				if (!visible)
				{
					return;
				}
				throbber = Instantiate(Resources.Load<GameObject>(ThrobberPath), GetLayer(WindowLayer.WINDOW), false);
			}

			throbber.SetActive(visible);
			if (visible)
			{
				throbber.transform.SetAsLastSibling();
			}
		}
	}
}
