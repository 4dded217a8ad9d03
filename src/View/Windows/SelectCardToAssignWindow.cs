/*
 * Lists lures as cards in a virtual element group, marks those found in selectedLures as selected,
 * and shows how many are selected out of the total. The window keeps no selection state of its
 * own. Card selections, the assign button and the select-all button are only relayed through
 * events. The marks and the count are recomputed only when Setup runs again with a model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
    public class SelectCardToAssignWindow : Window, ISetupable<SelectCardToAssignWindow.Model> 
    {
        public class Model
        {
            public List<LureModel> selectedLures;
            public List<LureModel> luresToAssign;
        }

        [SerializeField] private VirtualElementGroup      virtualGroup;
        [SerializeField] private LureCardAssignElement    lurePrefab;
        [SerializeField] private ButtonInjector           assignButton;
        [SerializeField] private ButtonInjector           selectAllButton;
        [SerializeField] private LockitTextContent        selectedLuresText;
        
        public event Action<LureModel> lureSelected;
        public event Action assignButtonClicked;
        public event Action selectAllClicked;
        
        protected override void Awake()
        {
            base.Awake();

            assignButton.Component.clicked   += OnAssignButtonClicked;
            selectAllButton.Component.clicked   += OnSelectAllClicked;
        }

        #region ISetupable Impl
        public void Setup(Model model)
        {
            // Cleared first so that a repeated Setup replaces the cards rather than adding a
            // second set.
            virtualGroup.Clear();
            virtualGroup.AddWithSetupable<LureCardAssignElement, LureModel>(lurePrefab, model.luresToAssign,
                (m, e) => {
                        
                    // Runs when an element object is created, so each card's selected event is
                    // hooked once per object.
                    e.OnCreated.Add( (_g, _e, _go) => {
                        var assignElement = _go.GetComponent<LureCardAssignElement>();
                        assignElement.selected += OnLureSelected;
                    });

                    // IsSelected is recomputed on every setup of an element, not just on creation,
                    // from list membership of its LureModel.
                    e.OnSetup.Add( (_g, _e, _go) => {
                        var assignElement = _go.GetComponent<LureCardAssignElement>();
                        assignElement.IsSelected = model.selectedLures.Contains(assignElement.Model);
                    });

                });
        
            virtualGroup.NotifyElementListChanged();

            // For example, 2 selected of 5 lures appends " 2/5" to the label.
            selectedLuresText.ExtraText = " " + model.selectedLures.Count + "/" + model.luresToAssign.Count;
        }
        #endregion
        
        private void OnLureSelected(LureModel lureModel)
        {
            // An event with no subscribers is null, so it is checked before being raised; the two
            // button handlers follow the same rule.
            if (null != lureSelected) 
                lureSelected(lureModel);
        }

        private void OnAssignButtonClicked(Button b)
        {
            if (null != assignButtonClicked)
                assignButtonClicked();
        }
        
        private void OnSelectAllClicked(Button b)
        {
            if (null != selectAllClicked)
                selectAllClicked();
        }
    }
}
