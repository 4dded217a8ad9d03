using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// Field numbers identify members on the wire; renumbering changes what decodes.
	/// </summary>
	[ProtoContract]
	public class RodProperty
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public float value;
		[ProtoMember(3)] public string tagsKey = "";
	}
}
