/*
 * Builds a preset rod on top of the rod named by rodId. The base constructor takes that rod's
 * levels and fishery, and this class adds the forced properties and an offer translation id.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Model.Content.Item.Gear {
	public class PredefinedRodContentModel : RodContentModel {
		public PredefinedRodContentModel(PredefinedRodMsg msg, IDictionary<string, RodContentModel> rods, IDictionary<string, RodPropertyContentModel> properties) : base(msg, rods[msg.rodId]) {
			ForcedProperties = msg.properties.Select(p => new ForcedRodPropertyContentModel(p, properties)).ToList();
			OfferTranslationId = msg.offerTranslationId;
		}

		public List<ForcedRodPropertyContentModel> ForcedProperties { get; }
		public string OfferTranslationId { get; }
	}
}
