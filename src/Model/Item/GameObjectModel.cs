using Assets.Code.Utils;

namespace Assets.Code.Model.Item
{
    /// <summary>
    /// A count shown on a badge, such as the number of new lures.
    /// </summary>
    public class GameObjectModel : AmountNotification
    {
        private int amount;

        public GameObjectModel(string name)
        {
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
