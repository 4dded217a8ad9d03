/*
 * Configures an injected hint bubble from inspector options while the instance is initialised:
 * orientation and text are each applied only when that option's source is a fixed value, and
 * otherwise nothing is set here. Show and Hide forward to the element and are virtual so
 * subclasses can add timing.
 */
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Utils;
using Assets.Code.View.Elements;
using Dallato;
using Dallato.Options;
using System;
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
	/// <summary>
	/// Injector class. Provides HintBubbleElement component by TemplatedInjector.
	/// Should be bound with HintBubbleElement's prefab.
	/// </summary>
	public class HintBubbleElementInjector : TemplatedInjector<HintBubbleElement>
	{
		[Serializable]
		public class OrientationOptions : Option<HintBubbleStateSwitch.State> { }

		[SerializeField]
		private OrientationOptions orientation;

		[SerializeField]
		private StringOption text;
		
		protected override void InitInstance()
		{
			base.InitInstance();

			if (orientation.Source == OptionSource.Value)
			{
				Component.SetOrientation(orientation.GetValue(HintBubbleStateSwitch.State.BASIC));
			}

			if (text.Source == OptionSource.Value)
			{
				// The option's value goes through Lockit.GetLockit before SetText rather than
				// being shown as is.
				Component.SetText(Lockit.GetLockit(text.GetValue("")));
			}
		}

		public virtual void Show()
		{ 
			Component.Show();
		}

		public virtual void Hide()
		{
			Component.Hide();
		}
	}
}
