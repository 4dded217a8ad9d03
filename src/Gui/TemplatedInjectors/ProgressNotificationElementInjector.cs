using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ProgressNotificationElement component by TemplatedInjector.
	/// Should be bound with ProgressNotificationElement's prefab.
	/// </summary>
	public class ProgressNotificationElementInjector : TemplatedInjector<ProgressNotificationElement>
	{
	}
}
