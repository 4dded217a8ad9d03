/*
 * Shows the guaranteed minimum count of lure cards of one rarity, chosen in the inspector. The
 * count can come from a player booster model or from booster content params.
 */
using Dallato = global::Dallato;
using UnityEngine;
using Assets.Code.Enums;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;

namespace Assets.Code.Gui.TemplatedInjectors
{
    public class BoosterCardInsideElementInjector : TemplatedInjector<BoosterCardInsideElement>
    {
        [SerializeField] private RarityEnum rarity;

        public void Setup(BoosterModel model)
        {
            // Each Setup overload takes the same path: read the amount for this rarity, push it to
            // the component, then toggle visibility.
            var amount = model.GetAtLeastLureCardsAmountByRarity(this.rarity);
            Component.Setup(this.rarity, amount);
            // An amount of 0 or less deactivates the whole object, so the row disappears instead
            // of showing zero.
            gameObject.SetActive(amount > 0);
        }

        public void Setup(Model.Content.Item.Booster.BoosterParamsContentModel model)
        {
            var amount = model.GetAtLeastLureCardsAmountByRarity(this.rarity);
            Component.Setup(this.rarity, amount);
            gameObject.SetActive(amount > 0);
        }
    }
}
