using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class DuelRankingRequest
	{
		/// <summary>
		/// Both flags read as false unless the caller sets them.
		/// </summary>
		[ProtoMember(1)] public bool country;
		[ProtoMember(2)] public bool withPreviousLeague;
	}
}
