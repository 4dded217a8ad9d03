/*
 * Shows a reload prompt whose title and message come from translation ids in the model, and
 * reports reload button presses through onReloadButtonClicked. The model's log message is kept in
 * ReloadMessage for the caller to read.
 */
using System;
using Assets.Code.Gui;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows {
	public class ReloadWindow : Window, ISetupable<ReloadWindow.Model> {
		[SerializeField] private ButtonInjector reloadButton;
		[SerializeField] private LockitTextContent titleText;
		[SerializeField] private LockitTextContent messageText;

		public event Action onReloadButtonClicked;

		public string ReloadMessage { get; private set; }

		public void Setup(Model model) {
			// The handler is attached here rather than in Awake, so presses before the first Setup
			// are not reported.
			reloadButton.clicked += OnReloadButtonClicked;
			ReloadMessage = model.logMessage;
			titleText.Text = model.titleTranslationId;
			messageText.Text = model.messageTranslationId;
		}

		private void OnReloadButtonClicked() {
			if (onReloadButtonClicked != null) {
				onReloadButtonClicked();
			}
		}

		public class Model {
			public string titleTranslationId;
			public string messageTranslationId;
			public string logMessage;
		}
	}
}
