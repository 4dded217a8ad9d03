using Assets.Code.Model.Player;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A player's name and level, kept up to date with the profile.
	/// </summary>
	public class PlayerElement : UpdatableElement<PlayerProfileModel>
	{
		[SerializeField]
		private TextContent nameText;
		[SerializeField]
		private TextContent levelText;

		protected override void OnModelUpdated()
		{
			base.OnModelUpdated();
			nameText.Text = model.Name;
			levelText.Text = model.Level.ToString();
		}
	}
}
