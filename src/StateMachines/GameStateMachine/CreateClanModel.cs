using Assets.Code.Model.Clans;
using Assets.Code.Model.Content;

namespace Assets.Code.StateMachines.GameStateMachine
{
    /// <summary>
    /// Plain field holder for clan-creation input, with no validation of its own.
    /// </summary>
    public class CreateClanModel
    {
        public string Name;
        public string Description;
        public ClanAvatarContentModel Avatar;
        public CountryContentModel Country;
        public TypeOfClan ClanType;
        public int RequiredTrophies;
    }
}
