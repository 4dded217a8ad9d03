using System.Collections.Generic;
using Assets.Code.Model.Events;
using Assets.Code.Gui;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The events the player can take part in.
	/// </summary>
	public class ShortEventHubWindow : Window, ISetupable<List<EventModel>>
	{
		public void Setup(List<EventModel> model)
		{
		}
	}
}
