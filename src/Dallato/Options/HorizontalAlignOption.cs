using System;

namespace Dallato.Options
{
    /// <summary>
    /// A concrete subclass of Option for HorizontalAlign, so the field can be serialized.
    /// </summary>
    [Serializable]
    public class HorizontalAlignOption : Option<TextContent.HorizontalAlign>
    {
    }
}
