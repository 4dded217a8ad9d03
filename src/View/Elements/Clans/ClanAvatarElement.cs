using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// A clan's avatar on its league's frame; a clickable one shows that it can be changed.
	/// </summary>
	public class ClanAvatarElement : MonoBehaviour, ISetupable<ClanAvatarContentModel>
	{
		[SerializeField] private AssetBundleSpriteQuadContent icon;
		[SerializeField] private AssetBundleSpriteQuadContent leagueIcon;
		[SerializeField] private ElementVisibilityStateSwitch clickableVisibility;

		/// <summary>
		/// Null until Setup is first called.
		/// </summary>
		public ClanAvatarContentModel Model { get; private set; }

		public void Setup(ClanAvatarContentModel avatar)
		{
			Model = avatar;
			icon.AssetBundleEntryModel = avatar.Icon;
		}

		/// <summary>
		/// The league frame is set apart from Setup; Setup leaves it as it was.
		/// </summary>
		public void SetupLeague(ClanLeagueContentModel league)
		{
			leagueIcon.AssetBundleEntryModel = league.Icon;
		}

		public void SetClickable(bool clickable)
		{
			clickableVisibility.Visible = clickable;
		}
	}
}
