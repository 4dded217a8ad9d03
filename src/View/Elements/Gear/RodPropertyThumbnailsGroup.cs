/*
 * Shows up to as many rod properties as there are injectors, one thumbnail each, then hides the
 * leftover slots and lays out the row again.
 */
using System.Collections.Generic;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
    public class RodPropertyThumbnailsGroup : SetupableElement<List<RodPropertyModel>>
    {
        [SerializeField]
        private RodPropertyThumbnailInjector[] properties;
        [SerializeField]
        private PackLayout packLayout;

        protected override void OnModelChanged()
        {
            base.OnModelChanged();

            for (int i = 0; i < Mathf.Min(model.Count, properties.Length); i++)
            {
                properties[i].Component.Setup(model[i]);
                properties[i].gameObject.SetActive(true);
            }

            // Because it starts at model.Count, this loop hides nothing when the list is at least
            // as long as the slot array; properties beyond the slots are not shown.
            for (int i = model.Count; i < properties.Length; i++)
            {
                properties[i].gameObject.SetActive(false);
            }

            packLayout.Revalidate();
        }
    }
}
