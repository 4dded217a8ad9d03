using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    /// <summary>
    /// An introduction shown the first time a window opens.
    /// </summary>
    public class WindowIntroductionContentModel
    {
        public WindowIntroductionContentModel(WindowIntroductionMsg msg)
        {
            Id = msg.id;
        }

        public string Id { get; }
    }
}
