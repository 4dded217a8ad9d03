using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides NotificationElement component by TemplatedInjector.
	/// Should be bound with NotificationElement's prefab.
	/// </summary>
	public class NotificationElementInjector : TemplatedInjector<NotificationElement>
	{
		/// <summary>
		/// The default int.MaxValue means no cap is passed unless one is set in the inspector.
		/// </summary>
		[SerializeField]
		private int maxValue = int.MaxValue;
		
		protected override void InitInstance()
		{
			base.InitInstance();
			Component.MaxValue = maxValue;
		}
	}
}
