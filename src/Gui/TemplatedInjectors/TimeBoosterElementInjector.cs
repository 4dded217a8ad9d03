using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides TimeBoosterElement component by TemplatedInjector.
	/// Should be bound with TimeBoosterElement's prefab.
	/// </summary>
	internal class TimeBoosterElementInjector : TemplatedInjector<TimeBoosterElement>
	{

		/// <summary>
		/// This only adds the base behaviour, which checks that the component is present.
		/// </summary>
		protected override void InitInstance()
		{
			base.InitInstance();
		}
	}
}
