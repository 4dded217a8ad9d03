using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ReportLoadingTimeRequest
	{
		/// <summary>
		/// timeInMsc is an int, so it holds at most 2,147,483,647 units.
		/// </summary>
		[ProtoMember(1)] public int timeInMsc;
	}
}
