/*
 * Pairs one upgrade that offers a perk slot with the gear that owns it, its index in the sorted
 * upgrade list and whether it came from the premium list. Id is copied from the upgrade.
 */
namespace Assets.Code.Model.Content.Item.ExtendedGear {
	public class ExtendedGearPerkSlotContentModel {
		public ExtendedGearPerkSlotContentModel(ExtendedGearContentModel gearModel, ExtendedGearUpgradeContentModel gearUpgradeModel, int slotIndex, bool premium) {
			this.ExtendedGear = gearModel;
			Id = gearUpgradeModel.Id;
			SlotIndex = slotIndex;
			Premium = premium;
			Upgrade = gearUpgradeModel;
		}

		public string Id { get; }
		public int SlotIndex { get; }
		public bool Premium { get; }
		public ExtendedGearContentModel ExtendedGear { get; }
		public ExtendedGearUpgradeContentModel Upgrade { get; }
	}
}
