using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A hint bubble, shown and hidden on demand.
	/// </summary>
	public class HintBubbleElement : MonoBehaviour
	{
		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}
	}
}
