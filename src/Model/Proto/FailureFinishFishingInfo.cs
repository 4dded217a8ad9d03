using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class FailureFinishFishingInfo
	{
		private int? _atLeastSize;
		/// <summary>
		/// Each bound is optional. Specified reports whether it is present, and an absent bound
		/// reads as 0, so check presence before using the value.
		/// </summary>
		[ProtoMember(1)] public int atLeastSize { get { return _atLeastSize ?? default(int); } set { _atLeastSize = value; } }
		public bool atLeastSizeSpecified { get { return _atLeastSize != null; } set { if (!value) _atLeastSize = null; } }
		private int? _atMostSize;
		[ProtoMember(2)] public int atMostSize { get { return _atMostSize ?? default(int); } set { _atMostSize = value; } }
		public bool atMostSizeSpecified { get { return _atMostSize != null; } set { if (!value) _atMostSize = null; } }
	}
}
