/*
 * Lets the player set a name within length limits taken from a ChangeNameMessage. Every text
 * change runs VerifyPlayerName, which cuts names longer than the maximum. It enables the confirm
 * button only when the length lies between the minimum and the maximum, inclusive. The confirm
 * button raises setPlayerName with the text after a final check, and on WebGL a keyboard submit
 * does the same.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Model.Messages;
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
    public class SetPlayerNameWindow : Window, ISetupable<ChangeNameMessage>
    {
        public event Action<string> setPlayerName;

        [SerializeField] private ButtonInjector confirm;
        [SerializeField] private KeyboardInput input;

        private int minNameLength;
        private int maxNameLength;
        
        public void Setup(ChangeNameMessage model)
        {
            minNameLength = model.MinNameLength;
            maxNameLength = model.MaxNameLength;

            // The default name becomes both the text and the placeholder before the limits are
            // applied.
            input.Text = input.placeholderText = model.DefaultName;
            input.Revalidate();

            VerifyPlayerName();
        }

        protected override void Awake()
        {
            base.Awake();

            input.textChanged += VerifyPlayerName;
            input.onSubmit += OnSubmit;
            // Runs before Setup, while both limits are still 0, so any text present at that point
            // is cut to empty.
            VerifyPlayerName();
            
            confirm.clicked += OnConfirmButtonClicked;
        }

        protected override void OnDestroy()
        {
            input.textChanged -= VerifyPlayerName;
            
            base.OnDestroy();
        }

        private void VerifyPlayerName()
        {
            ClampNameIfTooLong();
            confirm.Component.SetEnabled(IsNameCorrect);
        }

        private void OnSubmit(KeyboardInput input)
        {
            VerifyPlayerName();

            // On other platforms a submit only revalidates, and the player must press confirm.
            if (Application.platform == RuntimePlatform.WebGLPlayer)
            {
                if (IsNameCorrect && setPlayerName != null)
                {
                    OnConfirmButtonClicked();
                }
            }
        }


        private void OnConfirmButtonClicked()
        {
            input.Defocus();
            VerifyPlayerName();

            if (IsNameCorrect && setPlayerName != null)
                setPlayerName(Name);
        }

        private void ClampNameIfTooLong()
        {
            if (IsNameTooLong)
                ClampName();
        }

        private void ClampName()
        {
            // With a maximum of 12, a 15-character name keeps its first 12 characters.
            input.Text = input.Text.Substring(0, maxNameLength);
        }

        private bool IsNameTooLong { get { return Name.Length > maxNameLength; } }
        private bool IsNameTooShort { get { return Name.Length < minNameLength; } }
        /// <summary>
        /// A null input text is treated as empty, so the length checks never see null.
        /// </summary>
        private string Name { get { return input.Text ?? ""; } }
        private bool IsNameCorrect { get { return !IsNameTooShort && !IsNameTooLong; } }
    }
}
