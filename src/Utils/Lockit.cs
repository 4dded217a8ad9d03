using System.Collections.Generic;

namespace Assets.Code.Utils
{
    /// <summary>
    /// The translated sentences of the current language, looked up by id.
    /// </summary>
    public static class Lockit
    {
        private const string PersianLanguage = "fa";

        private static string language = "";
        private static Dictionary<string, string> sentences = new Dictionary<string, string>();

        /// <summary>
        /// Takes the language (an ISO 639-1 code) and its sentences, replacing the previous ones.
        /// </summary>
        public static void Setup(string languageCode, IDictionary<string, string> languageSentences)
        {
            language = languageCode ?? "";
            sentences = new Dictionary<string, string>(languageSentences);
        }

        public static bool IsPersianLanguage
        {
            get { return language == PersianLanguage; }
        }

        /// <summary>
        /// The sentence with this id; an id that has no sentence is shown as itself.
        /// </summary>
        public static string GetLockit(string id)
        {
            string sentence;
            return id != null && sentences.TryGetValue(id, out sentence) ? sentence : id;
        }

        /// <summary>
        /// The sentence with its placeholders {0}, {1}, ... filled with the values in order.
        /// </summary>
        public static string GetLockit(string id, params object[] values)
        {
            string sentence = GetLockit(id);
            for (int i = 0; i < values.Length; i++)
            {
                sentence = sentence.Replace("{" + i + "}", System.Convert.ToString(values[i], System.Globalization.CultureInfo.InvariantCulture));
            }
            return sentence;
        }

        /// <summary>
        /// Values written with their sign or unit, e.g. "+5", "x3", "12.5%", "3.20kg", "40 pts".
        /// </summary>
        public static class Values
        {
            public static string GetAddText(object value)
            {
                return "+" + value;
            }

            public static string GetMultiplyText(object value)
            {
                return "x" + value;
            }

            public static string GetAddPercentText(object value)
            {
                return "+" + value + "%";
            }

            public static string GetPercentText(string value)
            {
                return value + "%";
            }

            public static string GetWeightText(string value)
            {
                return value + GetLockit("kg");
            }

            public static string GetPoinsText(string value)
            {
                return value + " " + GetLockit("pts");
            }
        }
    }
}
