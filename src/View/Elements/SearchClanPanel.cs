/*
 * Runs the clan search panel. It collects search input, forwards requests through ordered
 * delegates, and lists the results in a virtual element group. One SearchClanRequestModel is held
 * and changed in place. The search button writes the typed name into it before raising search. The
 * advanced button passes it on as is. Clearing resets its advanced part from the game content.
 * Start leaves the list holding only the header and installs a fresh request model.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Clans;
using Assets.Code.View.Elements.Clans;
using Dallato;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.View.Elements {
    public class SearchClanPanel : MonoBehaviour {

        [SerializeField] private KeyboardInputInjector nameInput;
        [SerializeField] private ButtonInjector searchButton;
        [SerializeField] private Button advancedSearchButton;
        [SerializeField] private Button clearAdvancedSearchButton;
        [SerializeField] private VirtualElementGroup virtualGroup;
        [SerializeField] private ClanSearchElement clanElementPrefab;
        [SerializeField] private GameObject headerElementPrefab;

        [SerializeField] private Gui.StateSwitches.ToggleStateSwitch advancedSearchStateSwitch;

        /// <summary>
        /// Null until Start or SetupAdvancedSearch assigns it; every button handler reads this same
        /// instance.
        /// </summary>
        private Managers.SearchClanRequestModel searchModel;

        public OrderedDelegate<Managers.SearchClanRequestModel> search = new OrderedDelegate<Managers.SearchClanRequestModel>();
        public OrderedDelegate<Managers.SearchClanRequestModel> advancedSearch = new OrderedDelegate<Managers.SearchClanRequestModel>();
        public OrderedDelegate<ClanModel> detailsClicked = new OrderedDelegate<ClanModel>();

        private void Awake() {
            searchButton.clicked += OnSearchButtonClicked;
            advancedSearchButton.clicked += (b) => advancedSearch.Invoke(searchModel);
            clearAdvancedSearchButton.clicked += OnClearAdvancedSearchButtonClicked;
        }

        private void Start() {
            transform.GetComponent<Widget>().RevalidateHierarchy();
            SetupSearchResult(new ClanModel[] { });
            SetupAdvancedSearch(new Managers.SearchClanRequestModel());
        }

        public void SetupSearchResult(IEnumerable<ClanModel> clans) {
            // The list is rebuilt from scratch on each call. The header element always comes
            // first, followed by one element per clan in the given order, so an empty sequence
            // leaves just the header.
            virtualGroup.elements.Clear();
            virtualGroup.elements.Add(new VirtualElement(virtualGroup, headerElementPrefab));
            virtualGroup.AddWithSetupable<ClanSearchElement, ClanModel>(clanElementPrefab, clans, (m, e) => {
                // The click handler is attached in OnCreated, so it is attached once for each game
                // object the group creates for this element.
                e.OnCreated.Add((_g, _e, _go) => _go.GetComponent<ClanSearchElement>().clicked += detailsClicked);
            });

            // Called after all list edits so the group picks up the new element list.
            virtualGroup.NotifyElementListChanged();
        }

        public void SetupAdvancedSearch(Managers.SearchClanRequestModel model) {
            searchModel = model;
            advancedSearchStateSwitch.Switch(model.AdvancedSearch);
        }

        /// <summary>
        /// Removes the first element whose data is a ClanModel with the given id, then returns
        /// true. The header carries other data and never matches. Returns false and leaves the list
        /// unchanged when no clan has that id.
        /// </summary>
        public bool RemoveClan(long clanId) {
            foreach(VirtualElement e in virtualGroup.elements) {
                if(e.Data is ClanModel && (e.Data as ClanModel).Id == clanId) {
                    virtualGroup.RemoveVirtualElement(e);
                    virtualGroup.NotifyElementListChanged();
                    return true;
                }
            }
            return false;
        }

        private void OnSearchButtonClicked() {
            searchModel.Name = nameInput.Component.Text;
            search.Invoke(searchModel);
        }

        private void OnClearAdvancedSearchButtonClicked(Button button) {
            // Resetting and then reapplying the same instance refreshes the advanced-search switch
            // to match the reset state.
            searchModel.ResetAdvanced(Game.Instance.content);
            SetupAdvancedSearch(searchModel); 
        }
    }
}
