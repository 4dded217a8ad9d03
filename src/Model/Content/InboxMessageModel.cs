/*
 * Turns an inbox message into a read-only model; the tutor asset and the link flag are derived
 * from the message rather than copied from a field of the same meaning.
 */
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    public class InboxMessageModel
    {
        public bool HasTutor
        {
            get { return Tutor != null; }
        }

        public string Text { get; }

        public string Title { get; }

        public int PostTime { get; }

        public string Link { get; }

        public bool HasLink { get; }

        public AssetBundleEntryModel Tutor { get; }

        public InboxMessageModel(InboxMessageMsg msg)
        {
            Text = msg.text;
            Title = msg.title;

            // A tutor entry with neither a bundle name nor a reference set is treated as absent,
            // so HasTutor is false.
            Tutor = ((msg.tutor != null) && (msg.tutor.bundleNameSpecified || msg.tutor.referenceSpecified))
                ? AssetBundleEntryModel.Create(msg.tutor)
                : null;

            PostTime = msg.postTime;
            Link = msg.link;
            HasLink = msg.linkSpecified;
        }
    }
}
