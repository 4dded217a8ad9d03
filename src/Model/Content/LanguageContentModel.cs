using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content
{
    /// <summary>
    /// A language the game can be played in, by its ISO 639-1 code.
    /// </summary>
    public class LanguageContentModel
    {
        public LanguageContentModel(LanguageMsg msg)
        {
            Id = msg.id;
            Code = msg.code;
            TranslationId = msg.translationId;
        }

        public int Id { get; }

        public string Code { get; }

        public string TranslationId { get; }
    }
}
