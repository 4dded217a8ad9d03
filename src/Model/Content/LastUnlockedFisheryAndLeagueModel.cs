/*
 * Holds the ids of the last unlocked fishery and league as updatable values; both setters go
 * through the inherited UpdateValue instead of assigning the field directly.
 */
namespace Assets.Code.Model.Content
{
    public class LastUnlockedFisheryAndLeagueModel : BaseUpdatableModel
    {
        private string fisheryId;
        private string leagueId;

        public LastUnlockedFisheryAndLeagueModel()
        {
            leagueId = "";
        }

        public string FisheryId
        {
            get { return fisheryId; }
            set { UpdateValue(ref fisheryId, value); }
        }

        public string LeagueId
        {
            get { return leagueId; }
            set { UpdateValue(ref leagueId, value); }
        }
    }
}
