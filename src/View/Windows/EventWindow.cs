/*
 * Base window for a timed event, in which the title, countdown, day number, status and tab bar all
 * follow the event model. Setup subscribes to the model's statusChanged event, refreshes at once
 * and selects the Info tab. Every later status change refreshes the same fields and rebuilds the
 * tab set from the tabs that ShouldShowTab lets through. Selecting the Ranks tab raises
 * rankingOpen, shortcut clicks from the info panel are relayed through shortcutClicked, and
 * OnDestroy unsubscribes from the model.
 */
namespace Assets.Code.View.Windows
{
	using UnityEngine;
	using Dallato;
	using Code.Gui;
	using Code.Components.StatusBar;
	using Code.Model.Events;
	using Code.Utils;
	using Code.View.Elements;
	using Assets.Code.Gui.StateSwitches;
	using Code.View.Elements.Events;
	using Code.Model.Content.Events;
	using System.Linq;

	public abstract class EventWindow<
			TEventModel,
			TIntervalModel,
			TGoalModel
		> : Window, ISetupable<TEventModel>
		where TEventModel : EventModel<TIntervalModel, TGoalModel>
		where TIntervalModel : EventIntervalModel<TGoalModel>
		where TGoalModel : EventGoalModel
	{
		[SerializeField] private DynamicRadioButtons navigationBars;
		[SerializeField] private LockitTextContent eventName;
		[SerializeField] private TimerTextContent eventTimer;
		[SerializeField] private TextContent dayText;
		[SerializeField] private ShortEventStatusStateSwitch statusStateSwitch;
		[SerializeField] private EventWindowTabDefinitionElement tabs;

		public OrderedDelegate rankingOpen = new OrderedDelegate();
		public OrderedDelegate<EventShortcutContentModel> shortcutClicked = new OrderedDelegate<EventShortcutContentModel>();

		protected TEventModel model;

		protected abstract EventInfoPanel<TEventModel, TIntervalModel, TGoalModel> InfoPanel { get; }

		/// <summary>
		/// Subclasses override this to hide tabs; the base shows every tab.
		/// </summary>
		protected virtual bool ShouldShowTab(EventWindowTabType tab)
		{
			return true;
		}

		public override void OnCreated()
		{
			base.OnCreated();
			navigationBars.OnSelectionChanged.Add<DynamicRadioButtons, EventWindowTabType>(OnTabSelected);
			InfoPanel.shortcutClicked += shortcutClicked;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Setup may never have run, so the model can still be null here.
			if (model != null)
				model.statusChanged -= OnModelChanged;
		}

		public void Setup(TEventModel eventModel)
		{
			this.model = eventModel;
			eventModel.statusChanged += OnModelChanged;
			OnModelChanged();
			ChangeTab(EventWindowTabType.Info);
		}

		protected void ChangeTab(EventWindowTabType tabType)
		{
			navigationBars.Select(tabType);
		}

		protected virtual void OnModelChanged()
		{
			eventName.Text = model.TitleId;
			// Before the event starts, the timer counts down to its start; in every other state it
			// counts down to its end.
			eventTimer.Timestamp = model.Status.State == EventState.Approaching
				? model.Status.StartTime.Timestamp
				: model.Status.EndTime.Timestamp;
			dayText.Text = model.DayNumber.ToString();

			InfoPanel.Setup(model);
			// The tab buttons are rebuilt on each refresh, so a tab that ShouldShowTab rejects
			// disappears as soon as the model changes.
			navigationBars.SetupAutomatic(tabs.Tabs.Where(t => ShouldShowTab(t.data)).Select(t => (DynamicRadioButtonDefinition<EventWindowTabType>)t));
			statusStateSwitch.Switch(model.Status.State);
		}

		private void OnTabSelected(DynamicRadioButtons buttons, EventWindowTabType tab)
		{
			if (tab == EventWindowTabType.Ranks)
				rankingOpen.Invoke();
		}
	}
}
