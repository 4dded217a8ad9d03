using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Setting
{
    /// <summary>
    /// The minigame's praise by combo multiplier; most steps have none.
    /// </summary>
    public class ComboGratificationMessagesContentModel
    {
        private readonly Dictionary<int, ComboGratificationMessageContentModel> messages = new Dictionary<int, ComboGratificationMessageContentModel>();

        public ComboGratificationMessagesContentModel(List<ComboGratificationMessageMsg> msgs)
        {
            msgs.ForEach(msg => messages[msg.multiplier] = new ComboGratificationMessageContentModel(msg));
        }

        /// <summary>
        /// Null when the step has no praise.
        /// </summary>
        public ComboGratificationMessageContentModel GetMessageForMultiplier(int multiplier)
        {
            ComboGratificationMessageContentModel message;
            return messages.TryGetValue(multiplier, out message) ? message : null;
        }
    }
}
