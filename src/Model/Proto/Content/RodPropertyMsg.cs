using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class RodPropertyMsg
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// The sub-messages rodModificator and translation are null when omitted.
		/// </summary>
		[ProtoMember(3)] public RodModificatorMsg rodModificator;
		[ProtoMember(4)] public string descriptionId = "";
		[ProtoMember(5)] public ParametrizedTranslationMsg translation;
	}
}
