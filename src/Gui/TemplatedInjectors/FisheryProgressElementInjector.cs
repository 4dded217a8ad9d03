using UnityEngine;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides FisheryProgressElement component by TemplatedInjector.
	/// Should be bound with FisheryProgressElement's prefab.
	/// </summary>
	public class FisheryProgressElementInjector : TemplatedInjector<FisheryProgressElement>
	{
		[SerializeField]
		private string elementName;

		protected override void InitInstance()
		{
			base.InitInstance();
			// The name is passed as entered, and may be null if left unset.
			Component.SetName(elementName);
		}
	}
}
