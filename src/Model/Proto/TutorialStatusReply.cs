using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class TutorialStatusReply
	{
		[ProtoMember(1)] public string tutorialId = "";
		/// <summary>
		/// Numbering jumps from 1 to 3; field 2 is not read by this class.
		/// </summary>
		[ProtoMember(3)] public bool firstPartFinished;
		[ProtoMember(4)] public string lureToUpgradeId = "";
	}
}
