using UnityEngine;
using Dallato;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Setupable templated injector.
	/// </summary>
	public class SetupableTemplatedInjector<T, U> : TemplatedInjector<T>, ISetupable<U>
		where T : Component, ISetupable<U>
	{
		private U model;
		private bool modelSetup = false;

		/// <summary>
		/// Setup this instance from given model.
		/// </summary>
		/// <param name="model">Model.</param>
		public void Setup(U model)
		{
			// The model is stored so that a Setup call made before the instance exists is applied
			// later in InitInstance.
			this.model = model;
			modelSetup = true;
		
			// Reading Component can itself trigger InitInstance, which then applies the model
			// stored just above.
			if (Component != null)
				Component.Setup(model);
		}

		/// <summary>
		/// Initialize the instance. After InitInstance of base class is called,
		/// a model given earlier is set up on the component.
		/// </summary>
		protected override void InitInstance()
		{
			base.InitInstance();

			// Only applied if Setup has run; a null model passed through Setup still counts as
			// set.
			if (modelSetup)
				Component.Setup(model);
		}
	}
}
