/*
 * Offers duel lure cards under a countdown timer. Setup fills one card per element and subscribes
 * to its click and animation events; a click blocks all cards and reports the lure with its
 * 1-based position. Choose plays the selection animation, and its end raises
 * selectAnimationFinished.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Code.Gui;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Equipement;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Duel;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Windows
{
	public class DuelChooseFishWindow : Window, ISetupable<DuelChooseFishWindow.Model>
	{
		private Model model;
		[SerializeField] private DuelFishElementInjector[] cardInjectors;
		[SerializeField] private TimerTextContent timerText;
			
		public OrderedDelegate<LureModel, uint> lureSelected = new OrderedDelegate<LureModel, uint>();
		public OrderedDelegate selectAnimationFinished = new OrderedDelegate();

		public void Setup(Model model)
		{
			this.model = model;
			// Fills the first Elements.Count injectors, so cardInjectors needs at least that many
			// entries.
			for (int i = 0; i < model.Elements.Count; i++)
			{
				cardInjectors[i].Component.Setup(model.Elements[i]);
				cardInjectors[i].Component.clicked += OnCardClicked;
				cardInjectors[i].Component.animationFinished += () => selectAnimationFinished.Invoke();
			}
			timerText.Timestamp = model.Timestamp;
		}

		public void Choose(LureModel model)
		{
			// First throws when no card holds the given lure.
			var card = cardInjectors.First(injector => injector.Component.Model.Lure == model);
			card.Component.AnimateSelected();
		}

		private void OnCardClicked(DuelFishElement element)
		{
			foreach (var injector in cardInjectors)
			{
				injector.Component.BlockClick();
			}
			// Position is the 0-based index plus one: the second element, index 1, is reported as
			// 2.
			lureSelected.Invoke(element.Model.Lure, (uint)(model.Elements.IndexOf(element.Model) + 1));
		}

		public class Model
		{
			public List<SingleElementModel> Elements;
			public float Timestamp;
		}

		public class SingleElementModel
		{
			public LureModel Lure;
			public BasePerkModel Perk;
			public bool InChampionship;
		}
	}
}
