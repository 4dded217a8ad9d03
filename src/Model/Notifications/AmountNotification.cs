namespace Assets.Code.Model.Notifications
{
    /// <summary>
    /// A count shown on a badge (new items, unread messages); update tells when it changes.
    /// </summary>
    public abstract class AmountNotification : BaseUpdatableModel
    {
        public abstract int Amount { get; }
    }
}
