using Assets.Code.Gui.TemplatedInjectors;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A row of stars: the first count of them are lit.
	/// </summary>
	public class LureStarsPanel : MonoBehaviour
	{
		[SerializeField] private LevelStarElementInjector[] stars;

		public void Setup(int count)
		{
			for (int i = 0; i < stars.Length; i++)
				stars[i].Component.SetActive(i < count, boolAnimationInside: false);
		}
	}
}
