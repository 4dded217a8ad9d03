using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class MinMaxMsg
	{
		/// <summary>
		/// Nothing here enforces min &lt;= max; both values are taken as sent.
		/// </summary>
		[ProtoMember(1)] public float min;
		[ProtoMember(2)] public float max;
	}
}
