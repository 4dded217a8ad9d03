using Assets.Code.Gui;
using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// An application to the clan: the applicant's name and level, with buttons to accept or refuse it.
	/// </summary>
	public class ClanApplicationElement : MonoBehaviour, ISetupable<ClanApplicationModel>
	{
		public OrderedDelegate<ClanApplicationModel, bool> reply = new OrderedDelegate<ClanApplicationModel, bool>();

		[SerializeField] private TextContent playerName;
		[SerializeField] private TextContent playerLevel;
		[SerializeField] private ButtonInjector acceptButton;
		[SerializeField] private ButtonInjector refuseButton;

		private ClanApplicationModel application;

		/// <summary>
		/// Handlers are bound once and read the application field when clicked, so a later Setup
		/// changes what they reply about without rebinding.
		/// </summary>
		private void Awake()
		{
			acceptButton.clicked += () => reply.Invoke(application, true);
			refuseButton.clicked += () => reply.Invoke(application, false);
		}

		public void Setup(ClanApplicationModel application)
		{
			this.application = application;
			playerName.Text = application.Player.Name;
			playerLevel.Text = application.Player.Level.ToString();
		}
	}
}
