using Assets.Code.Gui;
using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// A message on the clan's board: its author and text, and a button to delete it.
	/// </summary>
	public class ClanBoardMessageElement : MonoBehaviour, ISetupable<ClanBoardMessageModel>
	{
		public OrderedDelegate<ClanBoardMessageModel> delete = new OrderedDelegate<ClanBoardMessageModel>();

		[SerializeField] private TextContent authorName;
		[SerializeField] private TextContent message;
		[SerializeField] private ButtonInjector deleteButton;

		private ClanBoardMessageModel model;

		private void Awake()
		{
			deleteButton.clicked += () => delete.Invoke(model);
		}

		public void Setup(ClanBoardMessageModel model)
		{
			this.model = model;
			authorName.Text = model.Author.Name;
			message.Text = model.Message;
		}
	}
}
