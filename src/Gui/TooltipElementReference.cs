using Assets.Code.View.Elements;
using System;

namespace Assets.Code.Gui
{
	[Serializable]
	public class TooltipElementReference : ElementReference<TooltipElement>
	{
	}
}
