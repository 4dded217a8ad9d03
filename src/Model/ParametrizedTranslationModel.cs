using System.Collections.Generic;
using Assets.Code.Model.Proto.Content;
using Assets.Code.Utils;

namespace Assets.Code.Model
{
    /// <summary>
    /// A translation id and the values filled into the placeholders of its sentence.
    /// </summary>
    public class ParametrizedTranslationModel
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public ParametrizedTranslationModel(ParametrizedTranslationMsg msg)
        {
            TranslationId = msg.translationId;
        }

        public string TranslationId { get; }

        /// <summary>
        /// False when there is no translation id, so no text to show.
        /// </summary>
        public bool IsSet
        {
            get { return !string.IsNullOrEmpty(TranslationId); }
        }

        /// <summary>
        /// The value replaces the placeholder as given, untranslated.
        /// </summary>
        public void AddRawParameter(string placeholder, string value)
        {
            parameters[placeholder] = value;
        }

        public string Text
        {
            get
            {
                string text = Lockit.GetLockit(TranslationId);
                foreach (var parameter in parameters)
                {
                    text = text.Replace(parameter.Key, parameter.Value);
                }
                return text;
            }
        }
    }
}
