using UnityEngine;
using Dallato;
using Assets.Code.Controllers.Game;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides SplashScreenController component by TemplatedInjector.
	/// Should be bound with SplashScreenController's prefab.
	/// </summary>
	public class SplashScreenControllerInjector : TemplatedInjector<SplashScreenController>
	{
	}
}
