using UnityEngine;
using Assets.Code.View.Injectors;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides LockitButton component by TemplatedInjector.
	/// Should be bound with LockitButton's prefab.
	/// </summary>
	internal class LockitButtonInjector : TemplatedButtonInjector<LockitButton>
	{
	}
}
