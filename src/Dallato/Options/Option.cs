using System;

namespace Dallato.Options
{
    /// <summary>
    /// A value that may override another one (for example a layout value for one language).
    /// </summary>
    [Serializable]
    public class Option<T>
    {
        public OptionSource source;
        public T value;

        public OptionSource Source
        {
            get { return source; }
        }

        public T GetValue(T fallback)
        {
            return source == OptionSource.Value ? value : fallback;
        }

        public void Setup(OptionSource source, T value)
        {
            this.source = source;
            this.value = value;
        }

        public void CopyFrom(Option<T> other)
        {
            source = other.source;
            value = other.value;
        }
    }
}
