using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ComboGratificationMessageMsg
	{
		[ProtoMember(1)] public int multiplier;
		[ProtoMember(2)] public string translationId = "";
		/// <summary>
		/// color arrives as a string; parsing it is left to the reader.
		/// </summary>
		[ProtoMember(3)] public string color = "";
	}
}
