using System;

namespace Dallato.Options
{
    /// <summary>
    /// A concrete subclass of Option for float, so the field can be serialized.
    /// </summary>
    [Serializable]
    public class FloatOption : Option<float>
    {
    }
}
