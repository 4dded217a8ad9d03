using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model
{
    /// <summary>
    /// A closed range of values, as content sends it.
    /// </summary>
    public class MinMaxModel
    {
        public MinMaxModel(float min, float max)
        {
            Min = min;
            Max = max;
        }

        public MinMaxModel(MinMaxMsg msg) : this(msg.min, msg.max)
        {
        }

        public float Min { get; }

        public float Max { get; }

        /// <summary>
        /// Both ends are inside the range.
        /// </summary>
        public bool Accept(float value)
        {
            return Min <= value && value <= Max;
        }
    }
}
