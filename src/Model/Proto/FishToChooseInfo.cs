using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FishToChooseInfo
	{
		/// <summary>
		/// fish keeps the sender's order, and the list is never null.
		/// </summary>
		[ProtoMember(1)] public List<DuelSelectFishInfo> fish { get; } = new List<DuelSelectFishInfo>();
	}
}
