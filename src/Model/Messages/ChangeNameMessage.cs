namespace Assets.Code.Model.Messages
{
    /// <summary>
    /// Asks the player for a name: the bounds of its length and the name offered first.
    /// </summary>
    public class ChangeNameMessage
    {
        public ChangeNameMessage(int minNameLength, int maxNameLength, string defaultName)
        {
            MinNameLength = minNameLength;
            MaxNameLength = maxNameLength;
            DefaultName = defaultName;
        }

        public int MinNameLength { get; }

        public int MaxNameLength { get; }

        public string DefaultName { get; }
    }
}
