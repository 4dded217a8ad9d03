using Assets.Code.Enums;

namespace Assets.Code.Model.Content.Events
{
    /// <summary>
    /// An in-game event of content, found by its id and type.
    /// </summary>
    public interface EventContentModel
    {
        string Id { get; }

        InGameEventType Type { get; }
    }
}
