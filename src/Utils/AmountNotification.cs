using Assets.Code.Model;

namespace Assets.Code.Utils
{
    /// <summary>
    /// A count shown on a badge (new items, unread messages); update tells when it changes.
    /// </summary>
    public abstract class AmountNotification : BaseUpdatableModel
    {
        public abstract int Amount { get; }
    }
}
