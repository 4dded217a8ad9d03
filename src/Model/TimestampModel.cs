namespace Assets.Code.Model
{
    /// <summary>
    /// A point in time as content gives it, in whole seconds.
    /// </summary>
    public class TimestampModel
    {
        private readonly int seconds;

        public TimestampModel(int seconds)
        {
            this.seconds = seconds;
        }

        public int AsSeconds()
        {
            return seconds;
        }
    }
}
