using UnityEngine;
using Assets.Code.View.Elements.Profile;
using Assets.Code.View.Elements;
namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ProfileProgressConditionElement component by TemplatedInjector.
	/// Should be bound with ProfileProgressConditionElement's prefab.
	/// </summary>
	internal class ProfileProgressConditionElementInjector : TemplatedInjector<ProfileProgressConditionElement>
	{
		[SerializeField]
		private ProfileProgressConditionElement.ConditionType type;

		protected override void InitInstance()
		{
			base.InitInstance();
			// The condition type comes fixed from the inspector for each prefab instance.
			this.Component.SetupType(this.type);
		}
	}
}
