using System.Collections.Generic;
using Assets.Code.Utils;
using Dallato;

namespace Assets.Code.Model.Duels
{
	/// <summary>
	/// Queues the opponent's fishing attempts, caught or failed, for the view to pop.
	/// </summary>
	public class DuelOpponentActionModel : DuelModelPart
	{
		public OrderedDelegate opponentActionArrived = new OrderedDelegate();

		private LinkedList<OpponentFishingAction> actions = new LinkedList<OpponentFishingAction>();

		public void NotifyOpponentAction(OpponentFishingAction action)
		{
			actions.AddLast(action);
			opponentActionArrived.Invoke();
		}

		public OpponentFishingAction PopAction()
		{
			return actions.Pop();
		}
	}
}
