using Assets.Code.Model.Championship;

namespace Assets.Code.View.Elements
{
    /// <summary>
    /// The reward for a range of championship places.
    /// </summary>
    public class ChampionshipRewardsElement : SetupableElement<ChampionshipRewardModel>
    {
    }
}
