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
            Code = msg.code;
        }

        public string Code { get; }
    }
}
