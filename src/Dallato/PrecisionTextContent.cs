/*
 * Formats numeric text with a fixed number of decimals and, when hasAdditionalText is set, wraps
 * it in prefix and suffix. Non-numeric text passes through unchanged.
 */
using UnityEngine;

namespace Dallato
{
    [ExecuteInEditMode]
    [AddComponentMenu("Dallato/Precision Text Content")]
    public class PrecisionTextContent : TextContent
    {
        public int precision = 0;

        [SerializeField]
        private string prefix = "";

        [SerializeField]
        private string suffix = "";

        [SerializeField]
        private bool hasAdditionalText;

        public override string Text
        {
            get => base.Text;
            set => base.Text = GetTextToShow(value);
        }

        protected string GetTextToShow(string value)
        {
            if(float.TryParse(value, out var floatValue))
            {
                return GetPrecisionString(floatValue, precision);
            }
            return value;
        }

        protected void SetPrecisionText(float value, int precision)
        {
            // Writes base.Text directly so the formatted string does not go through the Text
            // setter's parse again.
            base.Text = GetPrecisionString(value, precision);
        }

        protected string GetPrecisionString(float value, int precision)
        {
            // Precision 0 rounds to a whole number. For example, 3.456 with precision 2 gives
            // 3.46.
            var result = value.ToString(precision == 0 ? "0" : $"F{precision}");
            if (!hasAdditionalText)
            {
                return result;
            }
            return $"{prefix}{result}{suffix}";
        }
    }
}
