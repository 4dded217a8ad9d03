using Assets.Code.Gui;
using Assets.Code.Model;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	/// <summary>
	/// Tells that the server has new content: reload restarts the game with it, skip goes on without it.
	/// </summary>
	public class NewContentWindow : Window, ISetupable<NewContentMessage>
	{
		public OrderedDelegate reload = new OrderedDelegate();
		public OrderedDelegate skip = new OrderedDelegate();

		[SerializeField]
		private ButtonInjector reloadButton;

		[SerializeField]
		private ButtonInjector skipButton;

		protected override void Awake()
		{
			base.Awake();
			reloadButton.clicked += reload.Invoke;
			skipButton.clicked += skip.Invoke;
		}

		public void Setup(NewContentMessage message)
		{
		}
	}
}
