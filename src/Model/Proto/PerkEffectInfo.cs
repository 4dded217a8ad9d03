using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class PerkEffectInfo
	{
		/// <summary>
		/// perkType is a string key, and effect reads as 0 when absent.
		/// </summary>
		[ProtoMember(1)] public string perkType = "";
		[ProtoMember(2)] public float effect;
	}
}
