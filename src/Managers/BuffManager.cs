using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Model.Player;
using Assets.Code.Model.Proto;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Equips and unequips the player's buffs through the server, which answers with the player's equipment.
	/// </summary>
	public class BuffManager : AbstractGameManager
	{
		/// <summary>
		/// The buffs of the backpack the player may equip.
		/// </summary>
		public List<BuffModel> GetAvailableBuffs()
		{
			return Game.PlayerManager.Player.Backpack.Buffs.Where(buff => buff.IsEquippable).ToList();
		}

		public void EquipBuff(BuffModel buff, Action onSuccess, Action onFail)
		{
			Game.ConnectionManager.SendDataAndRegister<EquipBuffRequest, EquipBuffReply>(new EquipBuffRequest { buffId = buff.Id },
				reply => OnEquipmentReply(reply.success, reply.equipment, onSuccess, onFail));
		}

		public void UnequipBuff(BuffModel buff, Action onSuccess, Action onFail)
		{
			Game.ConnectionManager.SendDataAndRegister<UnequipBuffRequest, UnequipBuffReply>(new UnequipBuffRequest { buffId = buff.Id },
				reply => OnEquipmentReply(reply.success, reply.equipment, onSuccess, onFail));
		}

		private void OnEquipmentReply(bool success, Equipment equipment, Action onSuccess, Action onFail)
		{
			if (!success)
			{
				onFail();
				return;
			}
			PlayerModel player = Game.PlayerManager.Player;
			player.Equipment.Update(player.Backpack, equipment);
			onSuccess();
		}
	}
}
