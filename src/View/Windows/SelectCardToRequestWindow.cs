/*
 * Lists lures grouped by fishery and shows the clan request limit for the lure whose card is
 * active. Setup stores the model, then for each dictionary entry adds a fishery spacer followed by
 * that fishery's lure cards. It refreshes the group once at the end. Card selection is relayed
 * through lureSelected. Card activation drives the capacity text, and currentLure records which
 * lure the text was shown for.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class SelectcardToRequestWindow : Gui.Window, ISetupable<SelectcardToRequestWindow.Model>
	{
	    public class Model
	    {
	        public Dictionary<FisheryContentModel, List<LureModel>> allLures;
	        public LeagueContentModel league;
	    }
	    
	    public Action<LureModel>    lureSelected;
        
        [SerializeField] private VirtualElementGroup                   virtualGroup;
        [SerializeField] private LureCardSimplifiedElement             lurePrefab;
        [SerializeField] private FisherySpacerElement                  spacerPrefab;
        [SerializeField] private TextContent                           requestCapacityText;

        private Model model;
        private LureModel currentLure;
        
        #region baseoverrides
        protected override void Awake()
        {
			base.Awake (); 
            // Hidden until some card reports activation.
            requestCapacityText.gameObject.SetActive(false);
        }
        #endregion
        
        #region ISetupable

        public void Setup(Model model)
        {
            // Kept for OnActivateChanged, which reads the league's request limits from it.
            this.model = model;
            
            model.allLures.ForEach(f =>
            {
                // Spacers get no setup callback; they are only given their fishery.
                virtualGroup.AddWithSetupable<FisherySpacerElement, FisheryContentModel>(spacerPrefab, f.Key, null);
                
                virtualGroup.AddWithSetupable<LureCardSimplifiedElement, LureModel>(lurePrefab, f.Value,
                    (m, e) => {
                        e.OnCreated.Add( (_g, _e, _go) => {
                            var lureCard = _go.GetComponent<LureCardSimplifiedElement>();
                            // Handlers are attached once per created element object.
                            lureCard.selected       += OnLureSelected;
                            lureCard.activateChanged+= OnActivateChanged;
                        });
                    });
            });
            
            virtualGroup.NotifyElementListChanged();
        }
        #endregion
        
        #region Handle LureCard events
        private void OnLureSelected(LureModel lureModel)
        {
            if(lureSelected != null)
                lureSelected(lureModel);
        }

        private void OnActivateChanged(LureModel lureModel, bool activated)
        {
            if (activated)
            {
                currentLure = lureModel;
                
                requestCapacityText.gameObject.SetActive(true);
                // The lure's rarity selects the league limit; with a RequestAmount of 3, the "{0}"
                // in the localized text becomes "3".
                requestCapacityText.Text = Lockit.GetLockit("clanRequestCapacity").Replace("{0}", model.league.GetRequestLimit(lureModel.Rarity).RequestAmount.ToString());
            }
            else if (lureModel == currentLure)
            {
                currentLure = null;
            
                requestCapacityText.gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
