using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class ClanEventIntervalInfo
	{
		[ProtoMember(1)] public string id = "";
		[ProtoMember(2)] public bool completed;
		[ProtoMember(3)] public bool active;
		private int? _timeToStart;
		/// <summary>
		/// Only timeToStart tracks presence; timeToEnd on tag 5 is a plain int and reads 0 when
		/// absent.
		/// </summary>
		[ProtoMember(4)] public int timeToStart { get { return _timeToStart ?? default(int); } set { _timeToStart = value; } }
		/// <summary>
		/// Setting this false nulls the backing field; setting it true leaves it unchanged.
		/// </summary>
		public bool timeToStartSpecified { get { return _timeToStart != null; } set { if (!value) _timeToStart = null; } }
		[ProtoMember(5)] public int timeToEnd;
		[ProtoMember(6)] public List<ClanEventGoalProgressInfo> goalsProgresses { get; } = new List<ClanEventGoalProgressInfo>();
	}
}
