using System.Linq;
using Xunit;

namespace Tests.Managers
{
    /// <summary>Equipping and unequipping a buff changes the player's equipped buffs.</summary>
    public class BuffTests : LoggedInGame
    {
        /// <summary>
        /// Runs one change on the backpack's "sonar" buff and steps frames until either callback
        /// fires. It returns true for the success callback and false for the failure one.
        /// </summary>
        private bool Send(System.Action<Assets.Code.Model.Player.BuffModel, System.Action, System.Action> change)
        {
            // This is nullable so that "no answer yet" is told apart from a failure; the frame
            // loop stops only once one callback has set it.
            bool? succeeded = null;
            change(game.PlayerManager.Player.Backpack.GetBuff("sonar"), () => succeeded = true, () => succeeded = false);
            session.RunFramesUntil(() => succeeded != null);
            return succeeded.Value;
        }

        [Fact]
        public void UnequippingAndEquippingChangeTheEquippedBuffs()
        {
            var equipment = game.PlayerManager.Player.Equipment;
            var sonar = game.PlayerManager.Player.Backpack.GetBuff("sonar");
            Assert.Contains(sonar, game.BuffManager.GetAvailableBuffs());

            Assert.True(Send(game.BuffManager.UnequipBuff));
            Assert.Empty(equipment.BuffModels);
            Assert.False(sonar.IsEquipped);
            // The server's copy is checked too, so the unequip must have reached the server and
            // not only the local model.
            Assert.Empty(server.Player.Data.equipment.buffs);

            Assert.True(Send(game.BuffManager.EquipBuff));
            Assert.Equal(new[] { sonar }, equipment.BuffModels.ToArray());
            Assert.True(sonar.IsEquipped);
        }

        [Fact]
        public void ABuffThatCannotBeEquippedOrIsNotEquippedFails()
        {
            Assert.True(Send(game.BuffManager.UnequipBuff));
            // Unequipping a buff that is no longer equipped is refused.
            Assert.False(Send(game.BuffManager.UnequipBuff));

            // With no sonar left on the server, the server refuses the equip and the local
            // equipment stays empty.
            server.Player.Data.backpack.buffs.First(b => b.id == "sonar").amount = 0;
            Assert.False(Send(game.BuffManager.EquipBuff));
            Assert.Empty(game.PlayerManager.Player.Equipment.BuffModels);
        }
    }
}
