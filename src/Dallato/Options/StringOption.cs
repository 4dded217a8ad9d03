using System;

namespace Dallato.Options
{
	/// <summary>
	/// A concrete subclass of Option for string, so the field can be serialized.
	/// </summary>
	[Serializable]
	public class StringOption : Option<string>
	{
	}
}
