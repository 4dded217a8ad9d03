using Assets.Code.Managers;
using Assets.Code.View.Injectors;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides ZendeskCategoryButton component by TemplatedInjector.
	/// Should be bound with ZendeskCategoryButton's prefab.
	/// </summary>
	public class ZendeskCategoryButtonInjector : TemplatedButtonInjector<ZendeskCategoryButton>
	{
		[SerializeField]
		private ZendeskManager.Category category;

		protected override void InitInstance()
		{
			base.InitInstance();

			// The category from the inspector is applied once, at initialisation.
			Component.Setup(category);
		}
	}
}
