/*
 * Pairs ClanApplicationPanel with ClanModel setup data and adds nothing else.
 */
using Assets.Code.Model.Clans;
using Assets.Code.View.Elements.Clans;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class ClanApplicationPanelInjector : SetupableTemplatedInjector<ClanApplicationPanel, ClanModel> { }
}
