using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Tutor
{
    /// <summary>
    /// A character that tells the story quests.
    /// </summary>
    public class TutorAssetBundleContentModel : ItemContentModel
    {
        public TutorAssetBundleContentModel(CharacterAssetsMsg msg) : base(msg.id)
        {
        }
    }
}
