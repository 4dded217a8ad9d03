using Assets.Code.Gui;
using Assets.Code.Model.Messages;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// The summary of the clan's finished donations.
	/// </summary>
	public class ClanDonationSummaryWindow : Window, ISetupable<ClanDonationsFinishedMessage>
	{
		public void Setup(ClanDonationsFinishedMessage message)
		{
		}
	}
}
