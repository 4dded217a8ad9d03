using System;

namespace Assets.Code.Gui
{
	/// <summary>
	/// A concrete subclass so a reference to a Button can be serialized.
	/// </summary>
	[Serializable]
	public class ButtonElementReference : ElementReference<Button>
	{
	}
}
