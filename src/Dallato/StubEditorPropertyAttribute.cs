using System;

namespace Dallato
{
    /// <summary>
    /// Shows a property in the editor's inspector, under the given label (its own name when
    /// null), read-only when asked.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StubEditorPropertyAttribute : Attribute
    {
        public readonly string label;
        public readonly bool readOnly;

        public StubEditorPropertyAttribute(string label, bool readOnly)
        {
            this.label = label;
            this.readOnly = readOnly;
        }
    }
}
