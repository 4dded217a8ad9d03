using System.Linq;

namespace Assets.Code.Model.Content.Item.ExtendedGear
{
    /// <summary>
    /// Accessor to leveled extended gear upgrades
    /// </summary>
    public class ExtendedGearUpgradesContentModel
    {
        /// <summary>
        /// Held as passed, not copied. Levels are 0-based indices.
        /// </summary>
        ExtendedGearUpgradeContentModel[] upgrades;

        public ExtendedGearUpgradesContentModel(ExtendedGearUpgradeContentModel[] upgrades)
        {
            this.upgrades = upgrades;
        }

        public int MaxLevel
        {
            // Equals the count, which is one past the last index GetUpgrade(int) accepts.
            get { return upgrades.Length; }
        }

        /// <summary>
        /// Returns appropriate upgrade by level
        /// </summary>
        /// <param name="level">upgrade level</param>
        /// <returns>extended gear upgrade</returns>
        public ExtendedGearUpgradeContentModel GetUpgrade(int level)
        {
            return upgrades[level];
        }

        public ExtendedGearUpgradeContentModel GetUpgrade (string id)
        {
            // Throws InvalidOperationException when no upgrade matches; with duplicate ids the
            // first one wins.
            return upgrades.First(upgrade => { return upgrade.Id == id; }) ;
        }

        public ExtendedGearUpgradeContentModel MaxUpgrade
        {
            // Throws on an empty array.
            get { return upgrades[upgrades.Length - 1]; }
        }
    }
}
