using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ForcedPropertyMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// An omitted value reads as 0 and can't be told apart from an explicit zero.
		/// </summary>
		[ProtoMember(2)] public float value;
		[ProtoMember(3)] public bool isSuper;
	}
}
