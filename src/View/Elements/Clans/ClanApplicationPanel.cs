using Assets.Code.Model.Clans;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Clans
{
	/// <summary>
	/// The applications to the clan, each to be accepted or refused (applicationReply); the list follows the clan's
	/// updates.
	/// </summary>
	public class ClanApplicationPanel : MonoBehaviour, ISetupable<ClanModel>
	{
		public OrderedDelegate<ClanApplicationModel, bool> applicationReply = new OrderedDelegate<ClanApplicationModel, bool>();

		[SerializeField] private VirtualElementGroup virtualGroup;
		[SerializeField] private ClanApplicationElement applicationPrefab;

		private ClanModel clan;

		private void OnDestroy()
		{
			if (clan != null)
			{
				clan.update -= ShowApplications;
			}
		}

		/// <summary>
		/// The previous clan's subscription is removed first, so setting up again leaves the old
		/// clan no longer refreshing this panel.
		/// </summary>
		public void Setup(ClanModel clan)
		{
			if (this.clan != null)
			{
				this.clan.update -= ShowApplications;
			}
			this.clan = clan;
			clan.update += ShowApplications;
			ShowApplications();
		}

		private void ShowApplications()
		{
			virtualGroup.Clear();
			// Each element's reply is chained to applicationReply when its object is created, so
			// every accept or refuse reaches the panel's listeners.
			virtualGroup.AddWithSetupable<ClanApplicationElement, ClanApplicationModel>(applicationPrefab, clan.Applications, (m, e) =>
				e.OnCreated.Add((_g, _e, _go) => _go.GetComponent<ClanApplicationElement>().reply += applicationReply));
			virtualGroup.NotifyElementListChanged();
		}
	}
}
