/*
 * Wraps country entries from content messages and provides two special lookups. One is a shared
 * placeholder that stands for any country. The other is the current player's country, which is
 * resolved against the game's country list on every access.
 */
using System.Linq;
using Assets.Code.Model.Proto.Content;


namespace Assets.Code.Model.Content
{
    public class CountryContentModel
    {
        public int Id { get; }

        public string TranslationId { get; }

        public string CountryCode { get; }

        public bool IsAnyCountry { get; }

        private static CountryContentModel anyCountry = new CountryContentModel();

        public static CountryContentModel AnyCountry
        {
            get { return anyCountry; }
        }

        /// <summary>
        /// Recomputed on each read: it matches the profile country code case-insensitively, then
        /// falls back to the entry with code "--", and it returns null if neither exists.
        /// </summary>
        public static CountryContentModel PlayerCountry
        {
            get
            {
                CountryContentModel playerCountry =
                    Game.Instance.content.AllCountries.FirstOrDefault(
                        c => c.CountryCode.ToLower() == Game.Instance.PlayerManager.Player.Profile.Country.ToLower());

                if (playerCountry == null)
                {
                    // if not found set player country to "--",
                    // that has a special place in the game (no country)
                    playerCountry =
                        Game.Instance.content.AllCountries.FirstOrDefault(c => c.CountryCode == "--");
                }

                return playerCountry;
            }
        }

        public CountryContentModel(CountryMsg msg)
        {
            Id = msg.id;
            TranslationId = msg.translationId;
            CountryCode = msg.countryCode;
            IsAnyCountry = false;
        }

        /// <summary>
        /// Only the AnyCountry singleton uses this constructor, and its CountryCode is left null.
        /// </summary>
        private CountryContentModel()
        {
            Id = -1;
            TranslationId = "anyCountry";
            IsAnyCountry = true;
        }
    }
}
