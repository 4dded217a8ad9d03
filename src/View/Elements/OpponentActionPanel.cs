using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Duels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// The opponent's last fishing attempt in a duel: the fish caught and its points, or a miss.
	/// Each action the duel queues is taken as it arrives; Reset hides the panel and stops taking
	/// them.
	/// </summary>
	public class OpponentActionPanel : MonoBehaviour, ISetupable<DuelModel>
	{
		[SerializeField] private ElementVisibilityStateSwitch actionVisibility;
		[SerializeField] private ToggleStateSwitch successStateSwitch;
		[SerializeField] private LockitTextContent fishName;
		[SerializeField] private TextContent pointsText;

		private DuelOpponentActionModel actions;

		public void Setup(DuelModel duel)
		{
			Reset();
			actions = duel.OpponentAction;
			actions.opponentActionArrived += OnActionArrived;
		}

		public void Reset()
		{
			if (actions != null)
				actions.opponentActionArrived -= OnActionArrived;
			actions = null;
			actionVisibility.Visible = false;
		}

		private void OnDestroy()
		{
			if (actions != null)
				actions.opponentActionArrived -= OnActionArrived;
		}

		private void OnActionArrived()
		{
			OpponentFishingAction action = actions.PopAction();
			actionVisibility.Visible = true;
			successStateSwitch.Switch(action.Success);
			if (action.Success)
			{
				fishName.Text = action.Fish.TranslationId;
				pointsText.Text = action.Points.ToString();
			}
		}
	}
}
