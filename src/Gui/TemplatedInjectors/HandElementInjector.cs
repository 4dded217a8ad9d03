using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides HandElement component by TemplatedInjector.
	/// Should be bound with HandElement's prefab.
	/// </summary>
	internal class HandElementInjector : TemplatedInjector<HandElement>
	{
	}
}
