using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelSelectFishInfo
	{
		[ProtoMember(1)] public string fishId = "";
		/// <summary>
		/// fishInChampionship reads as false when its tag is absent.
		/// </summary>
		[ProtoMember(2)] public bool fishInChampionship;
	}
}
