using System;

namespace Dallato.Options
{
    /// <summary>
    /// A flag that is inherited, set, or decided by the localization (the current language and
    /// the text itself).
    /// </summary>
    [Serializable]
    public class BoolOption
    {
        public enum DataSource
        {
            Inherited,
            Value,
            Localization
        }

        public DataSource source;
        public bool value;

        public DataSource Source
        {
            get { return source; }
        }

        /// <summary>
        /// The own value when the source is Value, otherwise the fallback.
        /// </summary>
        public bool GetValue(bool fallback)
        {
            return source == DataSource.Value ? value : fallback;
        }
    }
}
