using Assets.Code.Model.Content.Item;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Tutorial
{
    /// <summary>
    /// Holds only the id from its TutorialMsg.
    /// </summary>
    public class TutorialContentModel : ItemContentModel
    {
        public TutorialContentModel(TutorialMsg msg) : base(msg.id)
        {
        }
    }
}
