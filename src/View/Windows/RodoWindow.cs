/*
 * Window with an OK button and two further buttons, each relaying its press through its own
 * OrderedDelegate so callers subscribe to the window rather than to the buttons.
 */
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows {
    public class RodoWindow : Window, ISetupable<bool> {

        public OrderedDelegate okButtonClicked = new OrderedDelegate();
        public OrderedDelegate termsOfServiceButtonClicked = new OrderedDelegate();
        public OrderedDelegate adoButtonClicked = new OrderedDelegate();

        [UnityEngine.SerializeField] private ButtonInjector okButton;
        [UnityEngine.SerializeField] private Gui.Button termsOfServiceButton;
	    [UnityEngine.SerializeField] private Gui.Button readAdoButton;

        protected override void Awake() {
            base.Awake();
            okButton.clicked += okButtonClicked.Invoke;
            // Gui.Button passes the pressed button to its handlers, so these lambdas drop that
            // argument before invoking the parameterless delegates.
            termsOfServiceButton.clicked += button => termsOfServiceButtonClicked.Invoke();
            readAdoButton.clicked += button => adoButtonClicked.Invoke();
        }

        public void Setup(bool loadMainscreenAfterClaim) {
        }
    }
}
