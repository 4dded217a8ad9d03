using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Dallato;
using Tests.Content;
using Tests.Gui;
using UnityEngine;
using Xunit;

namespace Tests.Views
{
    public class PackElementTests
    {
        /// <summary>A pack element injector bound to a prefab with the element's name and amount texts.</summary>
        private static IconPackElementInjector PackElement(string name)
        {
            var prefab = new GameObject(name);
            var element = prefab.AddComponent<PackElement>();
            var nameText = new GameObject("name").AddComponent<LockitTextContent>();
            nameText.transform.SetParent(prefab.transform);
            var amountText = new GameObject("amount").AddComponent<RewardAmountTextContent>();
            amountText.transform.SetParent(prefab.transform);
            Inspector.Set(element, "nameText", nameText);
            Inspector.Set(element, "amountText", amountText);

            var injector = new GameObject(name + " injector").AddComponent<IconPackElementInjector>();
            Inspector.Set(injector, "prefab", prefab);
            return injector;
        }

        private static string Shown(IconPackElementInjector injector)
        {
            return injector.Component.GetComponentInChildren<LockitTextContent>(true).Text + " " +
                injector.Component.GetComponentInChildren<RewardAmountTextContent>(true).Text;
        }

        [Fact]
        public void AClaimedRewardsElementsShowTheirNamesAndAmountsInOrderAndTheSpareElementsHide()
        {
            using (var session = new GameSession())
            {
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                Lockit.Setup("en", new Dictionary<string, string> { { "soft_currency", "Coins" }, { "hard_currency", "Gems" } });
                LockitTextContent.NotifyLockitChange();
                ClaimableRewardModel reward = session.Game.RewardManager.Create(new RewardInfo { rewardId = "reward_gems", sc = 30 });
                var elements = Enumerable.Range(0, 4).Select(i => PackElement("element " + i)).ToList();

                Assets.Code.Gui.PackElement.SetupElements(elements, reward);

                Assert.Equal(new[] { "Coins 50", "Gems 10", "Coins 30" }, elements.Take(3).Select(Shown));
                Assert.True(elements.Take(3).All(e => e.gameObject.activeSelf));
                Assert.False(elements[3].gameObject.activeSelf);
                Lockit.Setup("", new Dictionary<string, string>());
            }
        }
    }
}
