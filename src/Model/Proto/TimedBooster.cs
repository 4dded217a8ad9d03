using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class TimedBooster
	{
		[ProtoMember(1)] public string boosterId = "";
		/// <summary>
		/// targetLeague is a string id that starts empty, never null.
		/// </summary>
		[ProtoMember(2)] public string targetLeague = "";
	}
}
