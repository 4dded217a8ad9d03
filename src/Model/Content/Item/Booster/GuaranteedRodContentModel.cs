/*
 * Reads one guaranteed rod. An unspecified amount defaults to 1, and an unspecified level becomes
 * null, meaning no fixed level.
 */
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Item.Booster
{
    public class GuaranteedRodContentModel
    {
        public GuaranteedRodContentModel(GuaranteedRodMsg msg)
        {
            Amount = !msg.amountSpecified ? 1 : msg.amount;
            Level = !msg.levelSpecified ? null : (int?) msg.level;
        }

        public int Amount { get; private set; }
        public int? Level { get; private set; }
    }
}
