using Assets.Code.Gui;
using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// A clan found by a search: its name and member count; a press reports the clan.
	/// </summary>
	public class ClanSearchElement : MonoBehaviour, ISetupable<ClanModel>
	{
		public OrderedDelegate<ClanModel> clicked = new OrderedDelegate<ClanModel>();

		[SerializeField]
		private TextContent nameText;
		[SerializeField]
		private TextContent membersText;
		[SerializeField]
		private Button button;

		private ClanModel model;

		private void Awake()
		{
			button.clicked += OnButtonClicked;
		}

		public void Setup(ClanModel model)
		{
			this.model = model;
			nameText.Text = model.Name;
			membersText.Text = model.MembersCount.ToString();
		}

		private void OnButtonClicked(Button button)
		{
			clicked.Invoke(model);
		}
	}
}
