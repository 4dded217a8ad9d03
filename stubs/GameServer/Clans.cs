// Stand-in for the game server: the clan requests. Keeps the invitations sent.
using System.Collections.Generic;
using Assets.Code.Model.Proto;

namespace GameServer
{
    public class Clans
    {
        private readonly HashSet<int> invitedPlayerIds = new HashSet<int>();

        public Clans(Server server)
        {
            server.Handle<CanInvitePlayerRequest>((session, request) => new CanInvitePlayerReply
            {
                status = invitedPlayerIds.Contains(request.invitedPlayerId) ? CanInvitePlayerReply.Status.ALREADY_INVITED : CanInvitePlayerReply.Status.OK
            });
            server.Handle<InviteToClanRequest>((session, request) =>
            {
                invitedPlayerIds.Add(request.invitedPlayerId);
                return new InviteToClanReply { status = InviteToClanReply.Status.OK };
            });
        }
    }
}
