/*
 * A Button that shows a price: both Setup overloads and the write-only PriceTranslationId forward
 * to the serialized PriceElement.
 */
using Assets.Code.Model.Content.Price;
using Assets.Code.View.Elements;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
    [ExecuteInEditMode]
    public class PriceButton : Button, ISetupable<SinglePriceContentModel>
    {
        #pragma warning disable 0169
        [SerializeField] private PriceElement price;

        public void Setup(SinglePriceContentModel price)
        {
            this.price.Setup(price);
        }

        public void Setup(InAppPriceModel price)
        {
            this.price.Setup(price);
        }

        public string PriceTranslationId
        {
            set { price.TranslationId = value; }
        }
    }
}
