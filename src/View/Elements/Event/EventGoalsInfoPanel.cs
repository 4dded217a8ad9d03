/*
 * Fills an event interval's info panel with the detail and short description texts, the same cover
 * photo on every photo slot, and a scrolling list of goals.
 */
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.View.Elements.Events.ShortEvents;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Event
{
    public class EventGoalsInfoPanel : SetupableElement<ShortEventIntervalModel>
    {
        [SerializeField]
        private ShortEventGoalElement eventGoalPrefab;
        [SerializeField]
        private VirtualElementGroup virtualElements;
        [SerializeField]
        private GameObject[] initialElements;
        [SerializeField]
        private LockitTextContent detailDescriptionText;
        [SerializeField]
        private AssetBundleSpriteQuadContent[] converPhotos;
        [SerializeField]
        private LockitTextContent descriptionText;

        protected override void OnModelChanged()
        {
            SetupScroll(model);
            detailDescriptionText.Text = model.DetailDescriptionId;
            descriptionText.Text = model.DescriptionId;
            foreach (var photo in converPhotos)
            {
                photo.AssetBundleEntryModel = model.CoverPhoto;
            }
        }

        /// <summary>
        /// Rebuilds the group from empty each time. The fixed initialElements come first, then one
        /// goal element for each entry in model.Goals, and the notify call makes the group lay out
        /// the new list.
        /// </summary>
        private void SetupScroll(ShortEventIntervalModel model)
        {
            virtualElements.Clear();
            virtualElements.AddOriginalObjects(initialElements, null);
            virtualElements.AddWithSetupable(eventGoalPrefab, model.Goals);
            virtualElements.NotifyElementListChanged();
        }
    }
}
