using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ShortEventIntervalInfo
	{
		/// <summary>The targets group's id.</summary>
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public bool completed;
		[ProtoMember(3)] public bool active;
		/// <summary>
		/// Both times are plain ints; no unit or range is enforced here.
		/// </summary>
		[ProtoMember(4)] public int timeToStart;
		[ProtoMember(5)] public int timeToEnd;
	}
}
