/*
 * Generic base for an event's goal panel: it builds one day tab per interval, selects a starting
 * interval, and fills pooled goal elements and timers each time a tab is selected. Setup does
 * nothing when it has already run and the event state is unchanged; otherwise it stores the model
 * and state, registers SetupGoal for selection changes, and rebuilds the tabs. Subclasses supply
 * the goal prefab and can hook newly created elements. Goal clicks leave through shortcutClicked,
 * and every day switch raises onDayChanged.
 */
using System;
using Assets.Code.Model.Events;
using Assets.Code.Model.Content.Events;
using Assets.Code.Gui;
using UnityEngine;
using Dallato;
using System.Linq;
using Assets.Code.View.Elements.Events;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.AssetBundleObjects;

namespace Assets.Code.View.Elements
{
    public abstract class EventInfoGoalsElement<TEventModel, TIntervalModel, TGoalModel> : MonoBehaviour, ISetupable<TEventModel> 
        where TEventModel : EventModel<TIntervalModel, TGoalModel>
        where TIntervalModel : EventIntervalModel<TGoalModel>
        where TGoalModel : EventGoalModel
    {
        [SerializeField]
        private PackLayout packLayout;
        [SerializeField]
        private PackLayout timersLayout;
        [SerializeField]
        private DynamicRadioButtons navigationBar;
        [SerializeField]
        private TextContent currentDayText;
        [SerializeField]
        private TimerTextContent timer;
        [SerializeField]
        private TimerTextContent timerStartsIn;
        [SerializeField]
        private ToggleStateSwitch dayEndedStateSwitch;

        public OrderedDelegate onDayChanged = new OrderedDelegate();
        public OrderedDelegate<EventShortcutContentModel> shortcutClicked = new OrderedDelegate<EventShortcutContentModel>();

        /// <summary>
        /// Together with lastStatus, this flag lets Setup skip rebuilding when the event's state
        /// has not changed.
        /// </summary>
        private bool wasSetup;
        private TEventModel model;
        private EventState lastStatus;
        private Pool _pool;

        protected abstract EventGoalElement<TGoalModel> ElementPrefab { get; }

        protected virtual void OnElementCreated(EventGoalElement<TGoalModel> element)
        {
        }

        private Pool pool
        {
            // The pool is created on first use and keeps its elements under this transform.
            get { return _pool ?? (_pool = new Pool(transform)); }
        }

        public void Setup(TEventModel eventModel)
        {
            // When the state is unchanged the method returns before storing eventModel, so a new
            // instance in the same state does not replace the stored model.
            if (wasSetup && lastStatus == eventModel.Status.State)
            {
                return;
            }
            model = eventModel;
            lastStatus = eventModel.Status.State;
            wasSetup = true;

            navigationBar.OnSelectionChanged.Add<DynamicRadioButtons, TIntervalModel>(SetupGoal);
            OnModelUpdated();
        }

        private void OnModelUpdated()
        {
            navigationBar.OnSelectionChanged.Add<DynamicRadioButtons, TIntervalModel>(SetupGoal);
            wasSetup = true;
            // Each tab carries its interval as data and the interval's title as text; onSetup
            // passes that interval to the EventDayTab on the created tab object.
            navigationBar.SetupAutomatic(model.Intervals.Select(t => new DynamicRadioButtonDefinition<TIntervalModel>()
            {
                data = t,
                gameObject = null,
                text = t.Title,
                onSetup = (go, d) =>
                {
                    go.GetComponent<EventDayTab>().Setup(d as EventIntervalModel);
                }
            }), false);
            // With a single interval, the tab bar and the day title are hidden.
            if (model.Intervals.Count == 1)
            {
                navigationBar.gameObject.SetActive(false);
                currentDayText.gameObject.SetActive(false);
            }
            // Selection order is the first ACTIVE interval, else the last COMPLETED one, else the
            // first interval; for PAST, COMPLETED, COMPLETED, APPROACHING the third is chosen.
            // First throws when Intervals is empty.
            TIntervalModel activeInterval = model.Intervals.FirstOrDefault(t => t.Status == EventIntervalStatus.ACTIVE)
                                            ?? model.Intervals.LastOrDefault(t => t.Status == EventIntervalStatus.COMPLETED)
                                            ?? model.Intervals.First();
            navigationBar.Select(activeInterval);
        }

        private void SetupGoal(DynamicRadioButtons bar, TIntervalModel interval)
        {
            // All goal elements go back to the pool before the goals of this interval are added,
            // so switching days reuses objects instead of adding more.
            pool.PushAll();
            interval.Goals.ForEach(AddGoalElement);

            // Finished days hide both timers and show the day-ended state; among the other
            // statuses only ACTIVE and APPROACHING set timers, and any other status leaves the
            // timers as they were.
            if (interval.Status == EventIntervalStatus.COMPLETED || interval.Status == EventIntervalStatus.PAST)
            {
                timer.gameObject.SetActive(false);
                timerStartsIn.gameObject.SetActive(false);
                dayEndedStateSwitch.Switch(true);
            }
            else
            {
                dayEndedStateSwitch.Switch(false);
                switch (interval.Status)
                {
                    case EventIntervalStatus.ACTIVE:
                        timer.Timestamp = interval.TimeToEnd.Timestamp;
                        timer.gameObject.SetActive(true);
                        timerStartsIn.gameObject.SetActive(false);
                        break;

                    case EventIntervalStatus.APPROACHING:
                        timerStartsIn.Timestamp = interval.TimeToStart.Timestamp;
                        timer.gameObject.SetActive(false);
                        timerStartsIn.gameObject.SetActive(true);
                        break;
                }
            }
            currentDayText.Text = interval.Title;
            // Layouts are refreshed after the goals and timers change so their sizes reflect the
            // new children, and listeners hear onDayChanged last.
            timersLayout.Revalidate();
            ResizePackLayout();
            onDayChanged.Invoke();
        }

        private void AddGoalElement(TGoalModel progressModel)
        {
            bool isNew;
            EventGoalElement<TGoalModel> element = pool.Pop(ElementPrefab.gameObject, out isNew).GetComponent<EventGoalElement<TGoalModel>>();
            Transform tr = element.transform;
            // The parent, scale and position are set again on every pop because a pooled object
            // may still carry the values from its last use.
            tr.parent = null;
            tr.parent = transform;
            tr.localScale = Vector3.one;
            tr.localPosition = new Vector3(0, 0, -30);
            element.Setup(progressModel);

            // Reused elements already have the click handler and OnElementCreated applied, so only
            // new ones are hooked, which prevents duplicate handlers.
            if (!isNew)
            {
                return;
            }
            element.clicked += OnClicked;
            this.OnElementCreated(element);
        }

        private void OnClicked(TGoalModel goal)
        {
            // Clicks on finished duel goals are ignored; every other shortcut is passed on, even
            // for finished goals.
            if (goal.Shortcut.Type == EventShortcutType.Duel && goal.IsFinished)
            {
                return;
            }

            shortcutClicked.Invoke(goal.Shortcut);
        }

        private void ResizePackLayout()
        {
            packLayout.ResizeHeightToChildren(15);
            packLayout.Revalidate();
        }
    }
}
