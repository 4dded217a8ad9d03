/*
 * Pairs CreateClanPanel with ClanSettingsContentModel setup data and adds nothing else.
 */
using Assets.Code.Model.Content.Setting;
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class CreateClanPanelInjector : SetupableTemplatedInjector<CreateClanPanel, ClanSettingsContentModel> { }
}
