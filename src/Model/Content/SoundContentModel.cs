/*
 * Wraps a sound clip with its volume and pitch. The private constructor forces creation through
 * Create, which returns null for a null message, so optional sounds such as a fishery's ambient
 * sound stay null.
 */
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    public class SoundContentModel
    {
        public static SoundContentModel Create(SoundMsg msg)
        {
            if (msg == null)
            {
                return null;
            }

            return new SoundContentModel(msg);
        }

        public AssetBundleEntryModel Clip { get; }

        public float Volume { get; }

        public float Pitch { get; }

        private SoundContentModel(SoundMsg msg)
        {
            Clip = AssetBundleEntryModel.Create(msg.clip);
            Volume = msg.volume;
            Pitch = msg.pitch;
        }
    }
}
