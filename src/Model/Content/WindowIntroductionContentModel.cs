using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    /// <summary>
    /// An introduction shown the first time a window opens; the content keeps it by the window's id.
    /// </summary>
    public class WindowIntroductionContentModel
    {
        public WindowIntroductionContentModel(WindowIntroductionMsg msg)
        {
        }
    }
}
