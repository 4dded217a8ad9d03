using System.Collections.Generic;
using ProtoBuf;
using Tests.Content;
using Xunit;

namespace Tests.Managers
{
    public class MessagesTests
    {
        /// <summary>
        /// A message type for this test only. It is protobuf-encoded so the server can push it.
        /// </summary>
        [ProtoContract]
        public class NoticeMessage
        {
            [ProtoMember(1)] public string text = "";
        }

        [Fact]
        public void MessagesTheServerSendsAreQueuedAndShownOneAtATimeInOrder()
        {
            using (var session = new GameSession())
            {
                var messages = session.Game.MessagesManager;
                var shown = new List<string>();
                int newMessages = 0;
                // The handler runs only from ShowMessages, never when the message arrives.
                messages.Register<NoticeMessage>(notice => shown.Add(notice.text));
                messages.newMessage += () => newMessages++;
                session.LoadBundledContent();
                session.Login(session.LoginReply());
                // A reply has come, so the connection the server pushes on is open.
                session.RunFramesUntil(() => session.Game.TutorialManager.IsInTutorial);

                session.Server.PushTo(0, new NoticeMessage { text = "first" });
                session.Server.PushTo(0, new NoticeMessage { text = "second" });
                // newMessage is raised once for each message that arrives, but nothing is shown
                // yet.
                session.RunFramesUntil(() => newMessages == 2);

                Assert.True(messages.HasMessage());
                Assert.Empty(shown);
                // Each call shows only the oldest queued message, so the two are shown in the
                // order pushed.
                messages.ShowMessages();
                Assert.Equal(new[] { "first" }, shown);
                Assert.True(messages.HasMessage());
                messages.ShowMessages();
                Assert.Equal(new[] { "first", "second" }, shown);
                Assert.False(messages.HasMessage());
            }
        }
    }
}
