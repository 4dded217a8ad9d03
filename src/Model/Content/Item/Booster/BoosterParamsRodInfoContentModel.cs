namespace Assets.Code.Model.Content.Item.Booster
{
    public class BoosterParamsRodInfoContentModel
    {
        /// <summary>
        /// Param set with specific rod amount on specific rod level.
        /// </summary>
        public BoosterParamsRodInfoContentModel(int amount, MinMaxModel level)
        {
            // An exact amount is stored as a range with equal ends, so 3 becomes 3..3.
            Amount = new MinMaxModel(amount, amount);
            Level = level;
            RodGroup = null;
        }

        /// <summary>
        /// Param set with specific rod group. 
        /// <param name="rodGroup">specific rodGroup</param>
        /// </summary>
        public BoosterParamsRodInfoContentModel(RodGroupContentModel rodGroup)
        {
            // Takes the group's amount and level ranges as they are and keeps the group itself.
            Amount = rodGroup.Amount;
            Level = rodGroup.Levels;
            RodGroup = rodGroup;
        }

        // required amount of rods of given level
        public MinMaxModel Amount { get; }
        // required rod level
        public MinMaxModel Level { get; }
        // the group of used rods in this filter, can be null
        public RodGroupContentModel RodGroup { get; }
    }
}
