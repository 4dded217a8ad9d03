using Assets.Code.View.Buttons;
using UnityEngine;

namespace Assets.Code.Gui
{
    /// <summary>
    /// A window of tabs: its tab buttons switch what it shows.
    /// </summary>
    public class TabbedWindow : Window
    {
        [SerializeField] private TabButtons tabButtons;

        /// <summary>
        /// Selects the tab of the button, as a tap on it does.
        /// </summary>
        protected void SelectTab(Button tab)
        {
            tabButtons.Select(tab);
        }
    }
}
