using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanApplicationDecisionRequest
	{
		[ProtoMember(1)] public int applicationId;
		/// <summary>
		/// accept false and an omitted accept decode identically.
		/// </summary>
		[ProtoMember(2)] public bool accept;
	}
}
