using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A fishery's progress, under the name its injector gives.
	/// </summary>
	public class FisheryProgressElement : MonoBehaviour
	{
		[SerializeField] private LockitTextContent nameText;

		/// <summary>
		/// The name is a translation id.
		/// </summary>
		public void SetName(string name)
		{
			nameText.Text = name;
		}
	}
}
