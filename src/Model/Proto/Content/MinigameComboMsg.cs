using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class MinigameComboMsg
	{
		[ProtoMember(1)] public int hitsForCombo;
		/// <summary>
		/// An absent multiplier reads 0, not 1.
		/// </summary>
		[ProtoMember(2)] public float multiplier;
	}
}
