// Stand-in for the game server: linking the player's account to a social user. Any social id links; the link is kept.
using Assets.Code.Model.Proto;

namespace GameServer
{
    public class Account
    {
        private string socialId = "";

        public Account(Server server)
        {
            server.Handle<LinkSocialAccountRequest>((session, request) =>
            {
                if (request.socialId != "")
                {
                    socialId = request.socialId;
                }
                return new LinkSocialAccountReply { linked = socialId != "" };
            });
        }
    }
}
