using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Gear;
using Assets.Code.View.Windows;
using Dallato;
using Dallato.Input.Events;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    /// <summary>
    /// The rod windows' own logic, on windows given the children their fields name (their prefabs are not written),
    /// with the bundled content: the lake rod has two levels, each offering the DPS and the line properties.
    /// </summary>
    public class RodWindowsTests
    {
        [Fact]
        public void TheRodInfoListsEachPropertyOnceAtTheFirstLevelOfferingIt()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                var popup = Prefab.Make<GearInfoPopup>();
                var group = Inspector.Get<VirtualElementGroup>(popup, "virtualGroup");
                Inspector.Set(group, "viewport", null);
                Inspector.Get<RodPropertyContentSlotElement>(popup, "elementPrefab").gameObject.AddComponent<Widget>();
                popup.gameObject.SetActive(true);

                var rod = session.Game.content.GetRod("rod_lake");
                popup.Setup(rod);
                // A second Setup must not list the properties twice.
                popup.Setup(rod);

                var shown = group.elements.Select(e => group.GetGameObject(e).GetComponent<RodPropertyContentSlotElement>()).ToList();
                // Both levels offer both properties, yet each is listed once. The names are sorted
                // because the order is not checked.
                Assert.Equal(new[] { "prop_dps", "prop_line" }, shown.Select(s => Inspector.Get<LockitTextContent>(s, "nameText").Text).OrderBy(t => t));
                // One star for each, since level 1 is the first level to offer both.
                Assert.All(shown, s => Assert.Equal(StarsStateSwitch.State.STAR1, Inspector.Get<StarsStateSwitch>(s, "starsStateSwitch").Current));
            }
        }

        [Fact]
        public void TheRodDetailsFillOneSlotPerPerkHideTheRestAndOfferTheChangeOnlyWhenAsked()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                var backpack = session.Game.PlayerManager.Player.Backpack;
                var window = Prefab.Make<RodDetailsWindow>();
                // The rod panel lies deeper than the window's made children reach: it is made on its own.
                var rodPanel = Prefab.Make<RodPanel>();
                rodPanel.transform.SetParent(window.transform);
                Inspector.Set(window, "rodPanel", rodPanel);
                Inspector.Get<PackLayout>(window, "perkSlotsPackLayout").gameObject.AddComponent<Widget>();
                // Three perk slots. Each object both toggles its slot's visibility and holds its
                // injector, with the template made under it.
                var visibility = new[] { 0, 1, 2 }.Select(i => new GameObject("perk slot " + i)).ToArray();
                var slots = visibility.Select(v =>
                {
                    v.transform.SetParent(window.transform);
                    var slot = v.AddComponent<ExtendedGearPerkSlotListElementInjector>();
                    var template = Prefab.Make<ExtendedGearPerkSlotListElement>();
                    template.transform.SetParent(v.transform);
                    Inspector.Set(slot, "prefab", template.gameObject);
                    return slot;
                }).ToArray();
                Inspector.Set(window, "perkSlotsVisibility", visibility);
                Inspector.Set(window, "perkSlots", slots);
                window.gameObject.SetActive(true);
                bool change = false;
                window.changeButtonClicked += () => change = true;
                // Single throws unless the basic gear has exactly one perk.
                var pike = backpack.GetExtendedGear("gear_basic").Perks.Single();
                var model = new RodDetailsWindow.Model
                {
                    Rod = backpack.CreateRodModel(new Rod { instanceId = 8, contentId = "rod_lake", level = 1 }, session.Game.content),
                    Perks = new List<BasePerkModel> { new BasePerkModel(), pike },
                    IsWindowSimplified = false,
                    ShowChangeButton = true
                };

                window.Setup(model);
                Assert.Equal(new[] { true, true, false }, visibility.Select(v => v.activeSelf));
                // Slot 1 holds the backpack's perk instance itself, not a copy made by the window.
                Assert.Same(pike, slots[1].Component.Model);
                // The toggle follows IsWindowSimplified: false gives OFF.
                Assert.Equal(ToggleStateSwitch.State.OFF, Inspector.Get<ToggleStateSwitch>(window, "isWindowSimplified").Current);
                var changeButton = Inspector.Get<ButtonInjector>(window, "changeButton");
                Assert.True(changeButton.gameObject.activeSelf);
                Util.GetGestureHandlers(changeButton.Component.gameObject).tap.Invoke(new TapInfo());
                Assert.True(change);

                // The same model is changed and set again. The slot that was shown earlier must be
                // hidden now, not left over.
                model.Perks.RemoveAt(1);
                model.IsWindowSimplified = true;
                model.ShowChangeButton = false;
                window.Setup(model);
                Assert.Equal(new[] { true, false, false }, visibility.Select(v => v.activeSelf));
                Assert.Equal(ToggleStateSwitch.State.ON, Inspector.Get<ToggleStateSwitch>(window, "isWindowSimplified").Current);
                // The change button is hidden when ShowChangeButton is false.
                Assert.False(changeButton.gameObject.activeSelf);
            }
        }
    }
}
