using Assets.Code.View.Elements;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides SonarElement component by TemplatedInjector.
	/// Should be bound with SonarElement's prefab.
	/// </summary>
	internal class SonarElementInjector : TemplatedInjector<SonarElement>
	{
	}
}
