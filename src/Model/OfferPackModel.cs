using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Price;

namespace Assets.Code.Model
{
	/// <summary>
	/// An offer pack the player is offered now: the content's pack, priced and worth what its bundle is.
	/// </summary>
	public class OfferPackModel
	{
		public OfferPackContentModel Content { get; }

		public OfferPackModel(OfferPackContentModel content)
		{
			Content = content;
		}

		public string Id
		{
			get { return Content.Id; }
		}

		public bool UseInAppPrice
		{
			get { return Content.UseInAppPrice; }
		}

		public InAppPriceModel InAppPrice
		{
			get { return Content.InAppPrice; }
		}

		public PriceContentModel Price
		{
			get { return Content.Price; }
		}

		/// <summary>
		/// How many times its price the pack is worth: 2 for a "x2" pack, 1.3 for a "+30%" one, 1 with no extra value.
		/// </summary>
		public float Value
		{
			get
			{
				OfferValueMultiplier multiplier = Content.ValueMultiplier;
				switch (multiplier.Type)
				{
					case OfferValueMultiplierType.MultiplyValue:
						return multiplier.Value;
					case OfferValueMultiplierType.Percent:
						return 1f + multiplier.Value / 100f;
					default:
						return 1f;
				}
			}
		}
	}
}
