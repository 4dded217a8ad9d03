namespace Assets.Code.Utils
{
    /// <summary>
    /// A count that its owner sets.
    /// </summary>
    public class SimpleAmountNotification : AmountNotification
    {
        private int amount;

        /// <summary>
        /// The starting amount is stored directly, without going through UpdateValue.
        /// </summary>
        public SimpleAmountNotification(int amount)
        {
            this.amount = amount;
        }

        public override int Amount
        {
            get { return amount; }
        }

        public void SetAmount(int value)
        {
            UpdateValue(ref amount, value);
        }
    }
}
