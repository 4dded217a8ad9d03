using ProtoBuf;

namespace Assets.Code.Model.Proto
{
	/// <summary>
	/// Pushed when a member of the player's clan contributes to a goal of a clan event.
	/// </summary>
	[ProtoContract]
	public class ClanEventContributionInfo
	{
		[ProtoMember(1)] public string eventId = "";
	}
}
