using Assets.Code.Gui;
using Assets.Code.Model.Clans;
using Dallato;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// A clan's details and members, with what the player may do there: join or leave it, change its settings,
	/// promote, demote or discard a member, see a member's profile, open the clan chest.
	/// </summary>
	public class ClanDetailWindow : Window, ISetupable<ClanDetailWindow.Model>
	{
		public class Model
		{
			public ClanModel clanModel;
			public ClanModel myClanModel;
		}

		public OrderedDelegate leave = new OrderedDelegate();
		public OrderedDelegate settings = new OrderedDelegate();
		public OrderedDelegate join = new OrderedDelegate();
		public OrderedDelegate openChest = new OrderedDelegate();
		public OrderedDelegate<ClanMemberModel> promote = new OrderedDelegate<ClanMemberModel>();
		public OrderedDelegate<ClanMemberModel> demote = new OrderedDelegate<ClanMemberModel>();
		public OrderedDelegate<ClanMemberModel> discard = new OrderedDelegate<ClanMemberModel>();
		public OrderedDelegate<ClanMemberModel> showProfile = new OrderedDelegate<ClanMemberModel>();

		public void Setup(Model model)
		{
		}

		/// <summary>
		/// The state tells the clan of the id opened, as a tap on it would; nothing here keeps it.
		/// </summary>
		public void OnClanClicked(long clanId)
		{
		}
	}
}
