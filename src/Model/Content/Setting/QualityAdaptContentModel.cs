using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Setting
{
    /// <summary>
    /// How the quality adapts to the frame rate: the frame rates that move the level down or up,
    /// how long each measurement runs, and how many steady measurements make it final.
    /// </summary>
    public class QualityAdaptContentModel
    {
        public QualityAdaptContentModel(QualityAdaptMsg msg)
        {
            RequiredStabilityLevel = msg.requiredStabilityLevel;
            MeasureSeconds = msg.measureSeconds;
            MinFrameRate = msg.minFrameRate;
            MaxFrameRate = msg.maxFrameRate;
        }

        public int RequiredStabilityLevel { get; }

        public float MeasureSeconds { get; }

        public float MinFrameRate { get; }

        public float MaxFrameRate { get; }
    }
}
