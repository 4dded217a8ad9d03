namespace Assets.Code.Model.Content.Item.Lure
{
    /// <summary>
    /// Accessor to leveled lure upgrades
    /// </summary>
    public class LureUpgradesContentModel
    {
        /// <summary>
        /// The array is held as passed, not copied. The index is the level, starting at 0.
        /// </summary>
        LureUpgradeContentModel[] upgrades;

        public LureUpgradesContentModel(LureUpgradeContentModel[] upgrades)
        {
            this.upgrades = upgrades;
        }

        public int MaxLevel
        {
            // The highest valid level index; it is -1 for an empty array.
            get { return upgrades.Length - 1; }
        }

        /// <summary>
        /// Returns appropriate LureUpgrade by level
        /// </summary>
        /// <param name="level">lure level</param>
        /// <returns>lure upgrade</returns>
        public LureUpgradeContentModel GetUpgrade(int level)
        {
            // Throws IndexOutOfRangeException outside 0..MaxLevel.
            return upgrades[level];
        }

        public LureUpgradeContentModel MaxUpgrade
        {
            // Throws on an empty array.
            get { return upgrades[upgrades.Length - 1]; }
        }
    }
}
