/*
 * Shows a player's end-of-season duel result: the trophy and legendary-trophy counters animate
 * from their base to their final values, and the place is shown as text. Setup stores the model,
 * starts the counters and the animator, and schedules a 1.5 second timer. Whichever comes first,
 * that timer or the animator entering the "AnimationFinished" state, snaps both counters to their
 * final values. The close button does nothing until that has happened.
 */
namespace Assets.Code.View.Windows
{
	using UnityEngine;
	using Dallato;
	using Code.Gui;
	using Code.Model.Duels;
	using Code.Utils;
	using Code.Controllers.Animators;

	public class EndOfDuelSeasonWindow : Window, Dallato.ISetupable<EndOfDuelSeasonModel>
	{
		[SerializeField] private PrecisionAnimTextContent trophies;
		[SerializeField] private PrecisionAnimTextContent legendaryTrophies;
		[SerializeField] private TextContent place;
		[SerializeField] private Animator animator;

		/// <summary>
		/// Stays -1 until Setup schedules the timer; OnDestroy removes the task by this id.
		/// </summary>
		private int timerTaskId = -1;
		private OnStateEnterEventAnimatorBehaviour onStateEnterEventAnimatorBehaviour;
		private bool animationFinished;
		private EndOfDuelSeasonModel model;

		private static readonly int START_ANIMATOR_TRIGGER_HASH_ID = Animator.StringToHash("pointsAnimation");
		private static readonly int ANIMATION_FINISHED_STATE_HASH_ID = Animator.StringToHash("AnimationFinished");

		public void Setup(EndOfDuelSeasonModel model)
		{
			this.model = model;
			this.trophies.Setup(model.FinalTrophies, model.BaseTrophies);
			legendaryTrophies.Setup(model.FinalLegendaryTrophies, model.BaseLegendaryTrophies);
			this.place.Text = model.Place.ToString();
			animator.SetTrigger(START_ANIMATOR_TRIGGER_HASH_ID);
			timerTaskId = Code.Utils.Timer.AddTask(FinishAnimation, 1.5f, false);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			// The behaviour is fetched from the animator on first use, and OnStateEnter reacts
			// only to the finished-state hash.
			OnStateEnterEventAnimatorBehaviour.onStateEnterEvent += OnStateEnter;
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Code.Utils.Timer.RemoveTask(timerTaskId);
		}

		protected override void OnCloseButtonClicked()
		{
			if (animationFinished)
				base.OnCloseButtonClicked();
		}

		private void OnStateEnter(int stateNameHash)
		{
			if (stateNameHash == ANIMATION_FINISHED_STATE_HASH_ID)
				FinishAnimation();
		}

		private void FinishAnimation()
		{
			// This guard makes the snap run once, whether the timer or the animator state arrives
			// first. It relies on Setup having already set the model.
			if (!animationFinished)
			{
				animationFinished = true;
				// Passing the final value as both arguments leaves nothing to animate, so the
				// counter stops at its end value.
				trophies.Setup(model.FinalTrophies, model.FinalTrophies);
				legendaryTrophies.Setup(model.FinalLegendaryTrophies, model.FinalLegendaryTrophies);
			}
		}

		private OnStateEnterEventAnimatorBehaviour OnStateEnterEventAnimatorBehaviour
		{
			get
			{
				if (onStateEnterEventAnimatorBehaviour == null)
					onStateEnterEventAnimatorBehaviour = animator.GetBehaviour<OnStateEnterEventAnimatorBehaviour>();
				return onStateEnterEventAnimatorBehaviour;
			}
		}
	}
}
