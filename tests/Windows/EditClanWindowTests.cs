using System.Collections.Generic;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Managers;
using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Content.Setting;
using Assets.Code.Model.Proto.Content;
using Assets.Code.View.Elements;
using Assets.Code.View.Windows;
using Tests.Clans;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Windows
{
    public class EditClanWindowTests
    {
        [Fact]
        public void TheClansSettingsAreShownAndAppliedAsEditedWithTheDescriptionHeldToItsLengths()
        {
            using (GameSession session = ClanGame.Start())
            {
                ClanManager clans = session.Game.ClanManager;
                ContentModel content = session.Game.content;
                bool created = false;
                // Avatar 2, country 49, on request, 100 trophies: the settings the first apply
                // sends back unchanged.
                clans.CreateClan("Pike Hunters", "Pike only", content.GetClanAvatar(2), content.GetCountry(49), TypeOfClan.OnRequest, 100, status => created = true);
                session.RunFramesUntil(() => created);
                // A description of 5 to 20 letters.
                var msg = new ClanSettingsMsg { maxMembers = 50, clanDescriptionLength = new MinMaxMsg { min = 5, max = 20 } };
                // The thresholds hold the clan's own 100.
                msg.requiredTrophiesThreshold.AddRange(new[] { 0, 100, 200 });
                var settings = new ClanSettingsContentModel(msg, new List<ClanChestMsg>(), new Dictionary<string, RewardContentModel>());

                var window = Prefab.Make<EditClanWindow>();
                window.gameObject.SetActive(true);
                var edits = new List<EditClanRequestModel>();
                window.apply += edits.Add;
                CountryContentModel asked = null;
                window.chooseCountryClicked += country => asked = country;
                window.Setup(new EditClanWindow.Model { clanModel = clans.MyClanModel, settings = settings });
                var description = Inspector.Get<KeyboardInputInjector>(window, "descriptionInput").Component;
                var apply = Inspector.Get<ButtonInjector>(window, "applyButton");

                // The country button reports the clan's current country, 49, and changes nothing
                // itself.
                ButtonTests.Press(Inspector.Get<ButtonInjector>(window, "countryButton").Component);
                Assert.Same(content.GetCountry(49), asked);
                // An apply with nothing edited still sends the clan's settings.
                ButtonTests.Press(apply.Component);
                description.Text = "Pike";
                // "Pike" has 4 letters, under the minimum of 5: no edit is sent.
                ButtonTests.Press(apply.Component);
                description.Text = "We hunt pike at dawn, every day";
                // 31 letters are cut to the first 20.
                Assert.Equal("We hunt pike at dawn", description.Text);
                // Country 98 set as if chosen in the country window.
                window.SetupCountry(content.GetCountry(98));
                ButtonTests.Press(apply.Component);

                Assert.Equal(new[] { ("Pike only", 49, 100, TypeOfClan.OnRequest, 2), ("We hunt pike at dawn", 98, 100, TypeOfClan.OnRequest, 2) },
                    edits.ConvertAll(e => (e.Description, e.Country.Id, e.RequiredTrophies, e.Type, e.Avatar.Id)));
                Object.DestroyImmediate(window.gameObject);
            }
        }
    }
}
