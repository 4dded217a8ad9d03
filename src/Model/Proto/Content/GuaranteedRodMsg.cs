using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class GuaranteedRodMsg
	{
		private string _rodId;
		/// <summary>
		/// The getter turns null into empty. Use rodIdSpecified to tell an omitted id from an
		/// explicit empty one; level and amount follow the same pattern.
		/// </summary>
		[ProtoMember(1)] public string rodId { get { return _rodId ?? ""; } set { _rodId = value; } }
		public bool rodIdSpecified { get { return _rodId != null; } set { if (!value) _rodId = null; } }
		private int? _level;
		[ProtoMember(2)] public int level { get { return _level ?? default(int); } set { _level = value; } }
		public bool levelSpecified { get { return _level != null; } set { if (!value) _level = null; } }
		private int? _amount;
		[ProtoMember(3)] public int amount { get { return _amount ?? default(int); } set { _amount = value; } }
		public bool amountSpecified { get { return _amount != null; } set { if (!value) _amount = null; } }
	}
}
