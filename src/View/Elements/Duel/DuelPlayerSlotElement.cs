using System;
using System.Collections.Generic;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Duels;
using Assets.Code.View.Elements.Gear;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
	/// <summary>
	/// A side's slot on the duel summary: the player's name, level and score, the rod fished with and whether this
	/// side won (a tap on the rod asks for it); and the objects that shake when a winner lands on it and the centre of
	/// its profile, both set on its prefab.
	/// </summary>
	public class DuelPlayerSlotElement : MonoBehaviour
	{
		public event Action<RodThumbnail> rodClicked;

		[SerializeField] private List<GameObject> objectsToShake = new List<GameObject>();
		[SerializeField] private Transform profileCenter;
		[SerializeField] private TextContent playerName;
		[SerializeField] private TextContent level;
		[SerializeField] private TextContent score;
		[SerializeField] private RodThumbnail rod;
		[SerializeField] private ToggleStateSwitch winnerStateSwitch;

		public List<GameObject> ObjectsToShake
		{
			get { return objectsToShake; }
		}

		private void Awake()
		{
			rod.clicked.Add(OnRodClicked);
		}

		public Vector3 GetProfileCenterWorldPosition()
		{
			return profileCenter.position;
		}

		public void Setup(DuelModel duel, DuelPlayerModel player)
		{
			playerName.Text = player.Profile.Name;
			level.Text = player.Profile.Level.ToString();
			score.Text = player.Score.ToString();
			rod.Setup(player.Rod);
			winnerStateSwitch.Switch(IsWinner(duel.DuelFinish.Result, player));
		}

		public void HideLevel()
		{
			level.gameObject.SetActive(false);
		}

		private static bool IsWinner(DuelWinningStatus result, DuelPlayerModel player)
		{
			return result == (player.IsPlayer ? DuelWinningStatus.PLAYER_WINNING : DuelWinningStatus.OPPONENT_WINNING);
		}

		private void OnRodClicked(RodThumbnail thumbnail)
		{
			if (rodClicked != null)
			{
				rodClicked(thumbnail);
			}
		}
	}
}
