using UnityEngine;
using Assets.Code.View.Elements.Clans;
using Dallato;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ShareDuelResult component by TemplatedInjector.
	/// Should be bound with ShareDuelResult's prefab.
	/// </summary>
	public class ShareDuelResultInjector : TemplatedInjector<ClanChatMsgShareDuelResult>
	{
		/// <summary>
		/// This only adds the base behaviour, which checks that the component is present.
		/// </summary>
		protected override void InitInstance()
		{
			base.InitInstance();
		}

		private void OnTextChanged()
		{
		}
	}
}
