using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class ExtendedGearUpgradeMsg
	{
		[ProtoMember(1)] public string id = "";
		/// <summary>
		/// The nullable backing tells absent from zero. Unset, damageBonus reads 0 with
		/// damageBonusSpecified false. After damageBonus = 0 it reads 0 with Specified true.
		/// </summary>
		private float? _damageBonus;
		[ProtoMember(2)] public float damageBonus { get { return _damageBonus ?? default(float); } set { _damageBonus = value; } }
		/// <summary>
		/// Setting Specified to true does nothing; only assigning a value marks the field present.
		/// </summary>
		public bool damageBonusSpecified { get { return _damageBonus != null; } set { if (!value) _damageBonus = null; } }
		private float? _probabilityBonus;
		[ProtoMember(3)] public float probabilityBonus { get { return _probabilityBonus ?? default(float); } set { _probabilityBonus = value; } }
		public bool probabilityBonusSpecified { get { return _probabilityBonus != null; } set { if (!value) _probabilityBonus = null; } }
		private int? _profficiencyNeeded;
		[ProtoMember(4)] public int profficiencyNeeded { get { return _profficiencyNeeded ?? default(int); } set { _profficiencyNeeded = value; } }
		public bool profficiencyNeededSpecified { get { return _profficiencyNeeded != null; } set { if (!value) _profficiencyNeeded = null; } }
		[ProtoMember(5)] public List<string> perk { get; } = new List<string>();
	}
}
