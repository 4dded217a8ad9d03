/*
 * Shows a duel result with an optional message box and sends it to the clan. The send event
 * carries the box's text only once the player has edited or submitted it, and an empty string
 * otherwise; the window then closes. Focusing the box saves its text in originalInput, clears it
 * the first time and shows a blende. Defocusing restores the saved text and hides the blende. A
 * submit updates the saved text so that it survives the defocus. Tapping the blende defocuses the
 * box.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Duels;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Window for sharing the result of a duel.
	/// </summary>
    public class ShareDuelWindow : Window, ISetupable<DuelModel>
	{
        #region Inspector mappings
	    [SerializeField] private ShareDuelResultInjector  duelResultInjector;
        [SerializeField] private FullscreenBlendeElement  inputBlende;
        [SerializeField] private ButtonInjector           buttonShareWithClan;
        [SerializeField] private KeyboardInput            editBox;
        #endregion Inspector mappings
        #region member variables
	    /// <summary>
	    /// Called when the user decides to go through with the sharing.
	    /// </summary>
        public OrderedDelegate<string> send = new OrderedDelegate<string>();
        #endregion
        
        #region Baseoverrides
        protected override void Awake()
        {
            base.Awake();

            editBox.onSubmit    += OnInputSubmit;
            editBox.textChanged += OnInputTextChanged;
            editBox.onFocus     += OnInputFocus;
            editBox.onDefocus   += _ => OnInputDefocus();
            editBox.enableOpenOnTap();

            buttonShareWithClan.clicked += OnClickSendToWall;
            inputBlende.clicked         += OnClickInputBlende;
        }
        #endregion
        
        #region ISetupable
        public void Setup(DuelModel model)
        {
            duelResultInjector.Component.Setup(model);
        }
        #endregion

        #region eventhandlers
        /// <summary>
        /// Becomes true on any text change or submit and is never reset.
        /// </summary>
        private bool inputHasBeenAltered = false;

        private void OnClickSendToWall ()
        {
            // Until that flag is set, whatever text the box shows is not sent.
            send.Invoke(inputHasBeenAltered ? editBox.Text : "");
	        OnCloseButtonClicked();
        }

        #region handle input change

        /// <summary>Called when input begins to listen to you</summary>
        private void OnInputFocus(KeyboardInput input)
        {
            originalInput = input.Text;

            // Cleared only while unaltered, so a later focus keeps the player's text.
            if (!inputHasBeenAltered)
                input.Text = "";
            
            if (inputBlende != null)
                inputBlende.Show();
        }

        /// <summary>Called when input ends listening to you</summary>
        private void OnInputDefocus()
        {
            // After a submit, this is the submitted text.
            editBox.Text = originalInput;

            if (inputBlende != null)
                inputBlende.Hide();
        }

        private void OnInputSubmit(KeyboardInput input)
        {
            inputHasBeenAltered = true;
            originalInput = editBox.Text;

            if (inputBlende != null)
                inputBlende.Hide();
        }

        private void OnInputTextChanged()
        {
            inputHasBeenAltered = true;
        }

        /// <summary>
        /// Defocusing here leads to OnInputDefocus, which restores the text and hides the blende.
        /// </summary>
        private void OnClickInputBlende()
        {
            editBox.Defocus();
        }
        #endregion
        #endregion
        
        #region supporting functions
        private string originalInput = "";
        #endregion
    }
}
