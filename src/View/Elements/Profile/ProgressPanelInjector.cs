using System.Collections.Generic;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;

namespace Assets.Code.View.Elements.Profile
{
	/// <summary>
	/// Injector of the progress panel.
	/// </summary>
	public class ProgressPanelInjector : SetupableTemplatedInjector<ProgressPanel, List<FisheryModel>>
	{
	}
}
