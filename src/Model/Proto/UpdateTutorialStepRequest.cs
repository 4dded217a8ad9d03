using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class UpdateTutorialStepRequest
	{
		/// <summary>
		/// step is a free string; nothing here checks it against known steps.
		/// </summary>
		[ProtoMember(1)] public string step = "";
	}
}
