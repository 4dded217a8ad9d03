using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class LureMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		[ProtoMember(3)] public string rank = "";
		[ProtoMember(4)] public string fishId = "";
		/// <summary>
		/// Holds id strings only; nothing here resolves or checks them.
		/// </summary>
		[ProtoMember(5)] public List<string> listOfUpgrades { get; } = new List<string>();
		[ProtoMember(6)] public SinglePriceModelMsg sellPrice;
		[ProtoMember(7)] public bool isTimeLimited;
		[ProtoMember(8)] public bool isConsumable;
	}
}
