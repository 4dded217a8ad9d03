using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class FisheryEventMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string titleId = "";
		[ProtoMember(3)] public int levelDifficulty;
		[ProtoMember(4)] public string basketId = "";
		/// <summary>
		/// Reads 0 when omitted, so every unset entry has the same priority.
		/// </summary>
		[ProtoMember(5)] public int showPriority;
	}
}
