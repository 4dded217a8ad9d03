using System;
using System.Collections.Generic;

namespace Assets.Code.Utils
{
    /// <summary>
    /// Fills placeholders of a text with values computed when the text is transformed.
    /// </summary>
    public class TextTransformer
    {
        private readonly List<KeyValuePair<string, Func<string>>> replacements = new List<KeyValuePair<string, Func<string>>>();

        public void Add(string placeholder, Func<string> value)
        {
            replacements.Add(new KeyValuePair<string, Func<string>>(placeholder, value));
        }

        /// <summary>
        /// Placeholders are replaced in the order they were added; a value is computed only for a
        /// placeholder the text holds.
        /// </summary>
        public string Transform(string text)
        {
            foreach (var replacement in replacements)
            {
                if (text.Contains(replacement.Key))
                {
                    text = text.Replace(replacement.Key, replacement.Value());
                }
            }
            return text;
        }
    }
}
