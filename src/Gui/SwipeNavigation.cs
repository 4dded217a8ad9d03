using Assets.Code.Gui.StateSwitches;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// The dots under swipeable pages: one shown per page, the current page's switched on.
	/// </summary>
	public class SwipeNavigation : MonoBehaviour
	{
		[SerializeField]
		private ToggleStateSwitch[] dots = new ToggleStateSwitch[0];

		/// <summary>
		/// Pages past the number of dots get none.
		/// </summary>
		public void Setup(int count, int index)
		{
			for (int i = 0; i < dots.Length; i++)
			{
				dots[i].gameObject.SetActive(i < count);
				dots[i].Switch(i == index);
			}
		}
	}
}
