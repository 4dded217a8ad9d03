using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class TimedBoosterInstantOpenPrice
	{
		/// <summary>
		/// price is a message field and stays null when the message omits it.
		/// </summary>
		[ProtoMember(1)] public SinglePrice price;
		[ProtoMember(2)] public int time;
	}
}
