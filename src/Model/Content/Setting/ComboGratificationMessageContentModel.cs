using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;
using UnityEngine;

namespace Assets.Code.Model.Content.Setting
{
    /// <summary>
    /// The praise shown when the minigame's combo multiplier reaches a step: its text and colour.
    /// </summary>
    public class ComboGratificationMessageContentModel
    {
        public ComboGratificationMessageContentModel(ComboGratificationMessageMsg msg)
        {
            MessageTranslationId = msg.translationId;
            Color = ColorHelper.FromHex(msg.color);
        }

        public string MessageTranslationId { get; }

        public Color Color { get; }
    }
}
