using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Enums;

namespace Assets.Code.Utils
{
    public static class LockFeature
    {
        /// <summary>
        /// The lock over a feature: a level lock while the player is below the level the content unlocks it at; open
        /// when the player has reached it or the content does not lock the feature.
        /// </summary>
        public static LockModel GetLockModel(LockFeatureType type)
        {
            Game game = Game.Instance;
            LockFeatureContentModel feature = game.content.GetLockedFeature(type);
            if (feature == null || game.PlayerManager.Player.Profile.Level >= feature.UnlockLevel)
            {
                return new LockModel(null);
            }
            Lock levelLock = new Lock { id = feature.Id };
            levelLock.locks.Add(new SingleLock { type = LockTypeEnumProto.LEVEL, parameter = feature.UnlockLevel });
            return new LockModel(levelLock);
        }
    }
}
