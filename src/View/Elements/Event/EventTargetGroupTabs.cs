/*
 * Runs a radio group of event interval tabs. Setup gives each tab its interval, the shared overlay
 * and a bottom hint orientation, and hides tabs that have no interval. Clicking the overlay closes
 * every tab's hint bubble and hides the overlay.
 */
using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Events.ShortEvents;
using Assets.Code.View.Injectors;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Event
{
    class EventTargetGroupTabs
    {

    }

    public class EventTargetsGroupTabs : TemplatedRadioButtons<EventTargetGroupTab>
    {
        [SerializeField]
        private EventTargetGroupTabInjector[] groupTabs;
        [SerializeField]
        private FullscreenBlendeElement blende;
        [SerializeField]
        private PackLayout packLayout;

        /// <summary>
        /// The base class and outside callers both get the same groupTabs array.
        /// </summary>
        protected override TemplatedButtonInjector<EventTargetGroupTab>[] Injectors
        {
            get
            {
                return groupTabs;
            }
        }

        public TemplatedButtonInjector<EventTargetGroupTab>[] GroupTabs
        {
            get
            {
                return groupTabs;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            blende.clicked += HideLongTabHints;
        }

        private void HideLongTabHints()
        {
            foreach(var tab in groupTabs)
            {
                tab.Component.HideBubble();
            }

            blende.Hide();
        }

        internal void Setup(List<ShortEventIntervalModel> targetsGroups)
        {
            for (int i = 0; i < groupTabs.Length; i++)
            {
                if (i < targetsGroups.Count)
                {
                    groupTabs[i].Component.Setup(targetsGroups[i]);
                    groupTabs[i].Component.SetBlende(blende);
                    groupTabs[i].Component.SetHintOrientation(HintBubbleStateSwitch.State.BOTTOM);
                }
                else
                {
                    groupTabs[i].gameObject.SetActive(false);
                }
            }
            // When there are more intervals than the tab count minus two, the first tab and the
            // last shown tab get corner orientations. Example: 5 tabs and 4 intervals give 4 > 3,
            // so tab 0 uses LEFT_BOTTOM and tab min(4,5)-1 = 3 uses RIGHT_BOTTOM. With 3
            // intervals, every tab keeps BOTTOM.
            if (targetsGroups.Count > groupTabs.Length - 2)
            {
                groupTabs[0].Component.SetHintOrientation(HintBubbleStateSwitch.State.LEFT_BOTTOM);
                groupTabs[Mathf.Min(targetsGroups.Count, groupTabs.Length) - 1]
                    .Component.SetHintOrientation(HintBubbleStateSwitch.State.RIGHT_BOTTOM);
            }

            packLayout.Revalidate();
        }
    }
}
