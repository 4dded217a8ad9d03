using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class BoosterParamsForIdMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// Pairs one id with one paramsId; both default to empty.
		/// </summary>
		[ProtoMember(2)] public string paramsId = "";
	}
}
