using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClaimFishCollectionRequest
	{
		/// <summary>
		/// Both ids start empty, so neither is null unless explicitly assigned null.
		/// </summary>
		[ProtoMember(1)] public string fisheryId = "";
		[ProtoMember(2)] public string collectionId = "";
	}
}
