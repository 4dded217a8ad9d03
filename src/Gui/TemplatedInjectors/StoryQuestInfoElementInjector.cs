using Assets.Code.View.Elements.Mainscreen;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides StoryQuestInfoElement component by TemplatedInjector.
	/// Should be bound with StoryQuestInfoElement's prefab.
	/// </summary>
	public class StoryQuestInfoElementInjector : TemplatedInjector<StoryQuestInfoElement>
	{
	}
}
