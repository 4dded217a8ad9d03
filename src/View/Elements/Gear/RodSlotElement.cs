/*
 * Shows one rod in a list with its thumbnail, its extra properties and its equipped and selected
 * states. A click on the slot button or on the thumbnail raises clicked with this slot. On each
 * model update it reapplies the stored selection and refills the properties. If a virtual group is
 * assigned, it then rebuilds that group from the active property elements and sets the frame
 * height to the computed height.
 */
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
    public class RodSlotElement : UpdatableElement<RodModel>
    {
        public event System.Action<RodSlotElement> clicked;

        [SerializeField]
        private ToggleStateSwitch equippedStateSwitch;
        [SerializeField]
        private ToggleStateSwitch selectedStateSwitch;
        [SerializeField]
        private Button button;
        [SerializeField]
        private ExtraRodProperties properties;
        [SerializeField]
        private RodThumbnailInjector thumbnail;
        [SerializeField]
        private VirtualElementGroup propertiesVirtualGroup;
        [SerializeField]
        private FixedWidget frameWidget;

        private bool isSelected;

        private void Awake()
        {
            // The lambdas drop the sender so that both click sources share OnClicked.
            button.clicked += _ => OnClicked();
            thumbnail.Component.clicked += _ => OnClicked();
        }

        protected override void OnModelUpdated()
        {
            base.OnModelUpdated();

            // isSelected is kept here so that an earlier selection survives model updates.
            SetSelectStatus(isSelected);

            properties.HideNotSetProperties = true;
            properties.Setup(model);

            thumbnail.Component.Setup(model);

            if (propertiesVirtualGroup != null)
            {
                propertiesVirtualGroup.elements.Clear();
                // Only property elements still active after HideNotSetProperties are added, and
                // each is measured from its own instance.
                propertiesVirtualGroup.AddOriginalObjects(properties.Elements.Where(p => p.gameObject.activeSelf).Select(p => p.gameObject),
                    (go, e, p) => e.GetSizeAlgorithm = propertiesVirtualGroup.GetSizeFromInstance);

                propertiesVirtualGroup.NotifyElementListChanged();

                frameWidget.Height = GetSize().y;
            }
        }

        public void HideRodThumbnailStar()
        {
            thumbnail.Component.SetStarVisibility(false);
        }

        public void SetEquipStatus(bool isEquiped)
        {
            equippedStateSwitch.Switch(isEquiped);
        }

        public void SetSelectStatus(bool isSelected)
        {
            this.isSelected = isSelected;
            selectedStateSwitch.Switch(isSelected);
        }

        /// <summary>
        /// The height is the larger of the properties' height and the frame's height; for example,
        /// properties at 3.2 and a frame at 2.5 give 3.2. The width is the frame's width.
        /// </summary>
        public Vector3 GetSize()
        {
            var propertiesSize = properties.GetSize();
            var volume = GetComponent<Widget>().volume;
            var frameSize = volume.Size;
            return new Vector3(frameSize.x, Mathf.Max(propertiesSize.y, frameSize.y), frameSize.y);
        }

        private void OnClicked()
        {
            if(clicked != null)
            {
                clicked(this);
            }
        }
    }
}
