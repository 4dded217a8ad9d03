/*
 * Drives a shop button whose look is described by a configuration string naming which components
 * to use, each optionally with a colour. Awake indexes the serialized component list by name.
 * Setup parses the string into the active component list, sets the icon and subscribes to the shop
 * offers model. The active components are then switched on while there are new item ids and off
 * otherwise. Clicks on the inner button are re-raised through the clicked event.
 */
using Assets.Code.Gui;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model;
using Assets.Code.Model.Proto.Content;
using Dallato;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Assets.Code.View.Elements {
    public class ShopButton : MonoBehaviour {


        private const char COMPONENTS_SEPARATOR = ';';
        private const char PARAMS_SEPARATOR = ':';
        private const char COLOR_COMPONENTS_SEPARATOR = ',';
        /// <summary>
        /// Copied into components in Awake; a repeated name makes Dictionary.Add throw there.
        /// </summary>
        [SerializeField] private List<State> componentsList;
        [SerializeField] private Button button;
        [SerializeField] private AssetBundleSpriteQuadContent spriteContent;
        [SerializeField] private Dictionary<string, State> components = new Dictionary<string, State>();
        private List<State> activeComponents = new List<State>();

        LocalShopOffersModel localShopOffersModel;

        public event Action clicked = () => { };

        void Awake() {
            for (int i = 0; i < componentsList.Count; i++) {
                components.Add(componentsList[i].name, componentsList[i]);
            }

            button.clicked += OnClicked;

        }


        public void Setup(string state, AssetBundleEntryMsg iconBundle, LocalShopOffersModel localShopOffersModel) {
            this.localShopOffersModel = localShopOffersModel;
            // Each call adds another subscription to update, which calls the parameterless Setup.
            localShopOffersModel.update += Setup;
            SetupConfiguration(state, iconBundle);
            Setup();
        }

        private void SetupConfiguration(string state, AssetBundleEntryMsg iconBundle) {
            // Example: "holder;icon-root:1,0,0,1" activates holder unchanged and icon-root tinted
            // opaque red.
            SetState(state.Split(COMPONENTS_SEPARATOR));

            if(iconBundle != null) {
                spriteContent.AssetBundleEntryModel = AssetBundleEntryModel.Create(iconBundle);

            }
        }

        private void Setup() {
            // On when the offers model lists at least one new item id, off when it lists none.
            SetActive(localShopOffersModel.NewItemsIds.Count > 0);
        }

        private void SetActive(bool isOn) {
            for (int i = 0; i < activeComponents.Count; i++) {
                activeComponents[i].stateSwitch.Switch(isOn);
            }

        }

        void OnClicked(Button obj) {
            clicked();
        }
        private void SetState(string[] state) {
            activeComponents.Clear();

            for (int i = 0; i < state.Length; i++) {
                AddComponentAndSetState(state[i]);
            }
        }

        public void AddComponentAndSetState(string toParse) {
            Widget component = ParseComponent(toParse);
            // The colour is applied only when the id is known. The lookup on the next line
            // requires the id to be present in components.
            if (components.ContainsKey(component.id) && component.colorSpecified) {
                components[component.id].fixedWidget.color = component.color;
            }
            activeComponents.Add(components[component.id]);
        }

        /// <summary>
        /// Splits on ':' into an id and an optional colour. A colour is taken only when there are
        /// exactly two parts, so "icon" and "icon:a:b" both give no colour.
        /// </summary>
        public Widget ParseComponent(string toParse) {
            string[] parameters = toParse.Split(PARAMS_SEPARATOR);
            Widget component = new Widget();
            component.id = parameters[0];
            component.colorSpecified = false;
            if (parameters.Length == 2) {
                component.color = ParseColor(parameters[1]);
                component.colorSpecified = true;
            }
            return component;
        }

        /// <summary>
        /// Fills channels in r, g, b, a order from comma-separated floats, parsed with en-US
        /// culture so '.' is the decimal point on any device locale. Channels not given stay 0, so
        /// "1,1,1" gives white with zero alpha. More than four values make the Color indexer throw.
        /// </summary>
        public Color ParseColor(string toParse) {
            var provider = CultureInfo.CreateSpecificCulture("en-US");
            Color color = new Color();
            string[] data = toParse.Split(COLOR_COMPONENTS_SEPARATOR);
            for (int i = 0; i < data.Length; i++) {
                color[i] = float.Parse(data[i], provider);
            }
            return color;
        }

        /// <summary>
        /// Only replaces the active list with three fixed names; no colours are set and no switch
        /// is toggled.
        /// </summary>
        public void SetDefaultState() {
            var state = new string[] { "holder", "icon-root", "message-root-1" };
            SetState(state);
        }

        [Serializable]
        public struct State {
            public string name;
            public ToggleStateSwitch stateSwitch;
            public FixedWidget fixedWidget;
        }

        /// <summary>
        /// Parsed form of one configuration entry: an id, plus a colour when colorSpecified is
        /// true.
        /// </summary>
        public struct Widget {
            public string id;
            public bool colorSpecified;
            public Color color;
        }

    }
}
