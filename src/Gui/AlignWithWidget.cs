using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// Keeps this object where its target widget is (as a highlight follows the selected tab); with no target it
	/// stays where it is.
	/// </summary>
	public class AlignWithWidget : MonoBehaviour
	{
		public Widget target;

		private void LateUpdate()
		{
			if (target != null)
			{
				transform.position = target.transform.position;
			}
		}
	}
}
