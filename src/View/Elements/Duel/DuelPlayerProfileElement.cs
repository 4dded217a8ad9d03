using Assets.Code.Model.Duels;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
	/// <summary>
	/// One side of a duel (the player's, or the opponent's when so set): the name, the score and
	/// the points of each fish, kept current while the duel updates. With fewer fish than slots
	/// and the reverse order set, the fish fill the slots from the last one.
	/// </summary>
	public class DuelPlayerProfileElement : SetupableElement<DuelModel>
	{
		[SerializeField] private bool opponent;
		[SerializeField] private TextContent playerName;
		[SerializeField] private TextContent score;
		[SerializeField] private TextContent[] fishPoints;

		private bool reverseFishOrderIfNotFull;

		public void SetReverseFishOrderIfNotFull(bool reverse)
		{
			reverseFishOrderIfNotFull = reverse;
		}

		protected override void OnModelChanged()
		{
			Refresh();
		}

		protected override void OnAttach(DuelModel duel)
		{
			duel.update += Refresh;
		}

		protected override void OnDetach(DuelModel duel)
		{
			duel.update -= Refresh;
		}

		private void Refresh()
		{
			DuelPlayerModel side = opponent ? model.Opponent : model.Player;
			playerName.Text = side.Profile.Name;
			score.Text = side.Score.ToString();

			int count = Mathf.Min(side.FishIds.Count, fishPoints.Length);
			bool reverse = reverseFishOrderIfNotFull && count < fishPoints.Length;
			for (int slot = 0; slot < fishPoints.Length; slot++)
			{
				int fish = reverse ? fishPoints.Length - 1 - slot : slot;
				fishPoints[slot].gameObject.SetActive(fish < count);
				if (fish < count)
					fishPoints[slot].Text = side.GetPoints(side.FishIds[fish]).ToString();
			}
		}
	}
}
