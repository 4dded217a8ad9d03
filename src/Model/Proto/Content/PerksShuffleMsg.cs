using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Code.Model.Proto.Content
{
	[ProtoContract]
	public class PerksShuffleMsg
	{
		/// <summary>
		/// These two lists are independent; nothing ties their lengths or positions together.
		/// </summary>
		[ProtoMember(1)] public List<string> perks { get; } = new List<string>();
		[ProtoMember(2)] public List<string> shuffles { get; } = new List<string>();
	}
}
