/*
 * Shows a window whose restart button click is passed on to onRestart if one is set.
 */
using Assets.Code.Gui;
using System;
using UnityEngine;

namespace Assets.Code.View.Windows
{
    public class SessionSupersededWindow : Window
    {
        [SerializeField] private ButtonInjector restartButtonInjector;

        public Action onRestart;

        protected override void Awake()
        {
            base.Awake();
            // Hooks the injector's clicked event, which carries no button argument.
            restartButtonInjector.clicked += OnRestartButtonClicked;
        }

        private void OnRestartButtonClicked()
        {
            if (onRestart != null)
                onRestart();
        }
    }
}
