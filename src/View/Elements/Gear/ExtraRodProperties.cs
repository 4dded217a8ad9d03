/*
 * Lists a rod's extra property slots, one per star count, and shows which slots are filled, empty,
 * or beyond the rod's maximum. Awake numbers the slots once. OnModelUpdated then lays out every
 * slot from the model's level, max level and property list. AnimateShow reveals the slots in a
 * staggered cascade and reports when it is done, and MarkAsNew flags a single slot.
 */
namespace Assets.Code.View.Elements.Gear {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dallato;
    using Gui.TemplatedInjectors;
    using Model.Player;
    using UnityEngine;
    using Utils;

    public class ExtraRodProperties : LockableElement<RodModel> {
        [SerializeField] bool hideLockedParts;
        [SerializeField] RodPropertySlotElementInjector[] properties;
        [SerializeField] VirtualElementGroup virtualGroup;
        [SerializeField] float nextPropertyDelay = 0.2f;

        public RodPropertySlotElementInjector[] Elements {
            get {
                return properties;
            }
        }

        public bool HideNotSetProperties { get; set; }

        public bool IsVisible {
            set { gameObject.SetActive(value); }
        }

        void Awake() {
            // Slot i shows i + 1 stars, so the array has to be ordered from one star upward.
            for (int starCount = 0; starCount < properties.Length; starCount++) {
                properties[starCount].Component.SetStarAmount(starCount + 1);

                if (hideLockedParts) {
                    properties[starCount].Component.HideLockedPart();
                }
            }

            // Any value assigned before Awake is overwritten here.
            HideNotSetProperties = false;
        }

        protected override void OnModelUpdated() {
            base.OnModelUpdated();

            var allProperties = new List<RodPropertyModel>(model.Properties);
            var currentLevel = model.Level;
            var maxLevel = model.CurrentLevel.MaxValue;

            // These are the unlocked slots. They are filled from the property list in order, or
            // set up empty when the list is shorter than the level.
            for (var i = 0; i < Mathf.Min(currentLevel, properties.Length); i++) {
                var property = i < allProperties.Count ? allProperties[i] : null;
                properties[i].Component.Setup(property);

                properties[i].gameObject.SetActive(true);
            }

            // Locked slots up to the max level are shown empty, or hidden when
            // HideNotSetProperties is set. Example: level 2, max 4, five slots and one property
            // gives slot 0 filled, slot 1 empty, slots 2 and 3 empty or hidden, and slot 4 hidden.
            for (var i = currentLevel; i < Mathf.Min(maxLevel, properties.Length); ++i) {
                if (HideNotSetProperties) {
                    properties[i].gameObject.SetActive(false);
                    continue;
                }

                properties[i].Component.Setup(null);
                properties[i].gameObject.SetActive(true);
            }

            // Slots above the rod's max level are never shown.
            for(var i = maxLevel; i < properties.Length; ++i) {
                properties[i].gameObject.SetActive(false);
            }
        }

        public Vector3 GetSize() {
            return virtualGroup != null ? virtualGroup.GetComponent<Widget>().volume.Size : GetComponent<Widget>().volume.Size;
        }

        public void AnimateShow(Action onFinish, int skipFirstNum = 0) {
            var delay = 0f;
            // Starting the count at skipFirstNum treats the skipped slots as already finished.
            // Example: three properties, three slots and skip 1 means two animations run, and
            // onFinish fires when the count reaches 3.
            var callNumber = skipFirstNum;
            var callsToFinish = model.Properties.Count();

            Action singleFinish = () => {
                callNumber++;
                if (callNumber == callsToFinish) {
                    onFinish();
                }
            };

            var num = 1;
            properties.ForEach(prop => {
                if (num > skipFirstNum) {
                    prop.Component.AnimateShow(delay, singleFinish);
                    // Each animated slot starts nextPropertyDelay later than the one before it,
                    // and skipped slots add no delay.
                    delay += nextPropertyDelay;
                }

                num++;
            });
        }

        public void MarkAsNew(int newPropertieIdx) {
            // Indexes past the end of the slot array are ignored.
            if (newPropertieIdx < properties.Length) {
                properties[newPropertieIdx].Component.SetNewStatus(true);
            }
        }
    }
}
