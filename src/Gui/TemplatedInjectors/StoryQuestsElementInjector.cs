using Assets.Code.View.Elements.Mainscreen;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides StoryQuestsElement component by TemplatedInjector.
	/// Should be bound with StoryQuestsElement's prefab.
	/// </summary>
	internal class StoryQuestsElementInjector : TemplatedInjector<StoryQuestsElement>
	{
	}
}
