using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class Equipment
	{
		private string _extendedGearId;
		/// <summary>
		/// The getters return an empty string instead of null. The Specified properties tell an
		/// unsent string apart from an explicitly sent empty one.
		/// </summary>
		[ProtoMember(1)] public string extendedGearId { get { return _extendedGearId ?? ""; } set { _extendedGearId = value; } }
		/// <summary>
		/// Setting a Specified property to true does nothing; only false clears the backing value.
		/// </summary>
		public bool extendedGearIdSpecified { get { return _extendedGearId != null; } set { if (!value) _extendedGearId = null; } }
		private string _ending;
		[ProtoMember(2)] public string ending { get { return _ending ?? ""; } set { _ending = value; } }
		public bool endingSpecified { get { return _ending != null; } set { if (!value) _ending = null; } }
		[ProtoMember(3)] public List<string> buffs { get; } = new List<string>();
	}
}
