/*
 * Pairs a rod property, looked up by the message id, with a fixed value and a super flag. TagsKey
 * is the property's first tag set id in dictionary enumeration order, or empty when it has none.
 */
using Assets.Code.Model.Proto.Content;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Code.Model.Content.Item.Gear {
	public class ForcedRodPropertyContentModel {
		public ForcedRodPropertyContentModel(ForcedPropertyMsg msg, IDictionary<string, RodPropertyContentModel> properties) {
			Base = properties[msg.id];
			Value = msg.value;
			TagsKey = Base.GetTagsIds().FirstOrDefault() ?? "";
			IsSuper = msg.isSuper;
		}

		public RodPropertyContentModel Base { get; }
		public float Value { get; }
		public string TagsKey { get; }
		public bool IsSuper { get; }
	}
}
