namespace Assets.Code
{
    /// <summary>
    /// What happened to which tween of a running sequence.
    /// </summary>
    public class TweenEvent
    {
        public TweenEvent(TweenEventType type, Tween target)
        {
            Type = type;
            Target = target;
        }

        public TweenEventType Type { get; private set; }

        public Tween Target { get; private set; }
    }
}
