using Assets.Code.Gui.StateSwitches;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Tutorials
{
	/// <summary>
	/// A tutorial hint of the minigame: a translated message, drawn mirrored when inverted.
	/// </summary>
	public class MinigameTutorialInfoElement : MonoBehaviour
	{
		[SerializeField] private LockitTextContent message;
		[SerializeField] private ToggleStateSwitch invertStateSwitch;

		public void SetMessage(string translationId)
		{
			message.Text = translationId;
		}

		public void SetInvert(bool invert)
		{
			invertStateSwitch.Switch(invert);
		}
	}
}
