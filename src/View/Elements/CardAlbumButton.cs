/*
 * Shows a lure icon with optional time-limit and use-limit badges, each badge toggled by whether
 * the lure's limit has that kind. Clicks on the icon are raised again through clicked, without the
 * lure.
 */
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model.Player;
using Assets.Code.Utils;
using Dallato;
using System;
using UnityEngine;


namespace Assets.Code.View.Elements
{
	public class CardAlbumButton : MonoBehaviour
	{
		public event Action clicked;

		[SerializeField]
		private FTUE_LureElementInjector icon;
		[SerializeField]
		private GameObject amountLimitPart;
		[SerializeField]
		private GameObject timeLimitPart;
		[SerializeField]
		private TextContent amountLimitText;
		[SerializeField]
		private TimerTextContent timeLimitText;

		/// <summary>
		/// Subscribed once in Awake, so the icon injector must be assigned in the scene.
		/// </summary>
		private void Awake()
		{
			icon.Component.clicked += OnClicked;
		}

		public void Setup(LureModel lureModel)
		{
			Debug.Log("Card album button, setup lure model " + (lureModel != null ? lureModel.Id : "null"));
			icon.Component.Setup(lureModel);
			SetupTimeLimit(lureModel);
			SetupAmountLimit(lureModel);
		}

		private void SetupTimeLimit(LureModel lureModel)
		{
			if (lureModel.Limit.HasTimeLimit)
			{
				timeLimitPart.SetActive(true);
				// A time limit with no change time gives the timer a timestamp of 0.
				timeLimitText.Timestamp = ((lureModel.Limit.TimeToChangeUsability != null) ? lureModel.Limit.TimeToChangeUsability.Timestamp : 0f);
			}
			else
			{
				timeLimitPart.SetActive(false);
			}
		}

		private void SetupAmountLimit(LureModel lureModel)
		{
			if (lureModel.Limit.HasUseAmountLimit)
			{
				amountLimitPart.SetActive(true);
				// The remaining use amount is formatted through the shared multiply text helper.
				amountLimitText.Text = Lockit.Values.GetMultiplyText(lureModel.Limit.UseAmount);
			}
			else
			{
				amountLimitPart.SetActive(false);
			}
		}

		private void OnClicked(LureModel lureModel)
		{
			if (this.clicked != null)
			{
				this.clicked();
			}
		}
	}
}
