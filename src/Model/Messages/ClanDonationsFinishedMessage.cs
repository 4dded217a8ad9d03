using Assets.Code.Model.Proto;
using ProtoBuf;

namespace Assets.Code.Model.Messages
{
    /// <summary>
    /// The server's word that the clan's donations have finished, shown to the player as their summary: the
    /// player's card request as it was filled, and the cards received, as they now are in the player's backpack.
    /// </summary>
    [ProtoContract]
    public class ClanDonationsFinishedMessage
    {
        [ProtoMember(1)] public ClanWallMsg request;
        [ProtoMember(3)] public PlayerUpdate player;
    }
}
