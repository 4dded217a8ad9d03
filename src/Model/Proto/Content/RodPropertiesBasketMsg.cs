using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodPropertiesBasketMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Never null; entries keep payload order, duplicates included.
		/// </summary>
		[ProtoMember(2)] public List<RodPropertiesBasketElementMsg> properties { get; } = new List<RodPropertiesBasketElementMsg>();
	}
}
