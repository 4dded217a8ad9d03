using Assets.Code.Model.Proto.Enums;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class SingleLock
	{
		/// <summary>
		/// Enum members decode by number, so renumbering LockTypeEnumProto's values changes
		/// meaning.
		/// </summary>
		[ProtoMember(1)] public LockTypeEnumProto type;
		[ProtoMember(2)] public long parameter;
	}
}
