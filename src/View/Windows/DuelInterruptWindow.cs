/*
 * Window with one OK button whose click raises okButtonClicked, which starts with an empty handler
 * so raising it needs no null check.
 */
using System;
using Assets.Code.Gui;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class DuelInterruptWindow : Window
	{
		[SerializeField]
		private ButtonInjector okButton;

		public event Action okButtonClicked = () => { };

		protected override void Awake()
		{
            
			base.Awake();
			okButton.Component.clicked += OnOkButtonClicked;

		}

		void OnOkButtonClicked(Button button)
		{
			okButtonClicked();
		}

	}

}
