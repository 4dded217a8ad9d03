using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    /// <summary>
    /// A GUI element that content switches off; the content keeps it by its id.
    /// </summary>
    public class UI_DisableElementContentModel
    {
        public UI_DisableElementContentModel(UI_DisableElementMsg msg)
        {
        }
    }
}
