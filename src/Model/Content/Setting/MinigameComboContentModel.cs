using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Setting
{
    /// <summary>
    /// The fishing minigame's combo settings. Nothing reads them, so they are not kept.
    /// </summary>
    public class MinigameComboContentModel
    {
        public MinigameComboContentModel(MinigameComboMsg msg)
        {
        }
    }
}
