/*
 * Offers a choice between the rod's current property and a newly drawn one, plus a redraw button
 * that carries a price. Each choice button passes along the model held by its slot injector's
 * component. The redraw button raises redrawClicked. All three callbacks are plain Action fields
 * that are checked for null before being called.
 */
using System;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
    public class SelectRodPropertyWindow : Window, ISetupable<SelectRodPropertyWindow.Model>
    {
        public class Model
        {
            public RodPropertyModel currentPropertyModel;
            public RodPropertyModel drawnPropertyModel;
        }

        public Action<RodPropertyModel> currentPropertyChosen;
        public Action<RodPropertyModel> drawnPropertyChosen;
        public Action redrawClicked;


        [SerializeField] private RodPropertySlotElementInjector currentProperty;
        [SerializeField] private RodPropertySlotElementInjector drawnProperty;
        [SerializeField] private ButtonInjector currentPropertyButton;
        [SerializeField] private ButtonInjector drawnPropertyButton;
        [SerializeField] private PriceButtonInjector drawAgainButton;


        protected override void Awake()
        {
            base.Awake();
            currentPropertyButton.Component.clicked += OnCurrentPropertyChosen;
            drawnPropertyButton.Component.clicked += OnDrawnPropertyChosen;
            // The lambda drops the button argument because OnRedrawClicked takes none.
            drawAgainButton.Component.clicked += b => OnRedrawClicked();
        }

        #region ISetupable

        public void Setup(Model model)
        {
        }
        #endregion

        private void OnCurrentPropertyChosen(Button b)
        {
            // Reads the model from the slot component at click time, so it reports whatever that
            // slot shows at that moment.
            if (currentPropertyChosen != null)
                currentPropertyChosen(currentProperty.Component.Model);
        }

        private void OnDrawnPropertyChosen(Button b)
        {
            if (drawnPropertyChosen != null)
                drawnPropertyChosen(drawnProperty.Component.Model);
        }

        /// <summary>
        /// Raised when the draw-again button is clicked.
        /// </summary>
        private void OnRedrawClicked()
        {
            if (redrawClicked != null)
                redrawClicked();
        }
    }
}
