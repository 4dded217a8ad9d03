using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Setting
{
    /// <summary>
    /// The fishing minigame's combo: hits in a row that make one, and the points multiplier it gives.
    /// </summary>
    public class MinigameComboContentModel
    {
        public MinigameComboContentModel(MinigameComboMsg msg)
        {
            HitsForCombo = msg.hitsForCombo;
            Multiplier = msg.multiplier;
        }

        public int HitsForCombo { get; }

        public float Multiplier { get; }
    }
}
