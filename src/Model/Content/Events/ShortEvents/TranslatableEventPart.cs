/*
 * Base class for event parts whose text holds placeholders. Subclasses register placeholders on
 * the shared transformer, and Translate applies them to a string.
 */
using Assets.Code.Utils;

namespace Assets.Code.Model.Content.Events.ShortEvents
{
    public class TranslatableEventPart
    {
        protected ContentModel content;

        /// <summary>
        /// Must run before transforming any placeholder whose lambda reads content.
        /// </summary>
        public virtual void Setup(ContentModel contentModel)
        {
            content = contentModel;
        }

        protected readonly TextTransformer transformer = new TextTransformer();

        public string Translate(string text)
        {
            return transformer.Transform(text);
        }
    }
}
