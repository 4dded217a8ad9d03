// Stand-in for the game server: equipping buffs. A buff the player has some of and may equip is equipped in place of
// the equipped buff of its type; unequipping takes an equipped buff off. Both answer with the player's equipment.
using System.Linq;
using Assets.Code.Model.Proto;
using Assets.Code.Model.Proto.Content;

namespace GameServer
{
    public class Buffs
    {
        private readonly GameModelCoreMsg content;
        private readonly LoginReply player;

        public Buffs(Server server, Content content, Player player)
        {
            this.content = content.Decode();
            this.player = player.Data;
            server.Handle<EquipBuffRequest>((session, request) =>
            {
                bool success = Equip(request.buffId);
                return new EquipBuffReply { success = success, equipment = ProtoBuf.Serializer.DeepClone(this.player.equipment) };
            });
            server.Handle<UnequipBuffRequest>((session, request) =>
            {
                bool success = this.player.equipment.buffs.Remove(request.buffId);
                return new UnequipBuffReply { success = success, equipment = ProtoBuf.Serializer.DeepClone(this.player.equipment) };
            });
        }

        private bool Equip(string buffId)
        {
            Buff buff = player.backpack.buffs.FirstOrDefault(b => b.id == buffId);
            BuffMsg buffContent = content.buffTable.FirstOrDefault(b => b.id == buffId);
            if (buff == null || buffContent == null || !buff.equippable || buff.amount <= 0)
            {
                return false;
            }
            player.equipment.buffs.RemoveAll(id => content.buffTable.Any(b => b.id == id && b.type == buffContent.type));
            player.equipment.buffs.Add(buffId);
            return true;
        }
    }
}
