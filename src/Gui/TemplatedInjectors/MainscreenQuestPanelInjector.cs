using UnityEngine;
using Assets.Code.View.Elements.Mainscreen;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides MainscreenQuestPanel component by TemplatedInjector.
	/// Should be bound with MainscreenQuestPanel's prefab.
	/// </summary>
	public class MainscreenQuestPanelInjector : TemplatedInjector<MainscreenQuestPanel>
	{
	}
}
