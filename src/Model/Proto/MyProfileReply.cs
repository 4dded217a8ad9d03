using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	[ProtoContract]
	public class MyProfileReply
	{
		/// <summary>
		/// The elements are empty messages, so only the number of entries carries data.
		/// </summary>
		[ProtoMember(1)] public List<FacebookStoreProductInfo> facebookStoreProducts { get; } = new List<FacebookStoreProductInfo>();
	}
}
