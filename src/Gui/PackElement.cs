/*
 * Displays one reward or pack entry (its name, amount, icon, draft-card state and an optional rod)
 * from several different model types. Each public Setup overload wraps its input in an ISetupModel
 * adapter before handing it to the base Setup. OnModelChanged then hides the element for an empty
 * model, or shows it and fills the views in DoSetup. Taps on the icon or the rod views go through
 * NotifyTap, which opens a booster popup through the parent Window when there is a booster, or
 * otherwise an item tooltip when the model allows one. The static SetupElements helpers spread a
 * list of models across a fixed set of element slots and hide the slots left over.
 */
using System;
using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Gui.AssetBundleObjects;
using Assets.Code.Gui.StateSwitches;
using Assets.Code.Gui.TemplatedInjectors;
using Assets.Code.Model;
using Assets.Code.Model.ClaimableRewards;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Content.Item.Gear;
using Assets.Code.Model.Content.Reward;
using Assets.Code.Model.Player;
using Assets.Code.View.Elements;
using Assets.Code.View.Elements.Gear;
using Dallato;
using Dallato.Input;
using Dallato.Input.Events;
using UnityEngine;

namespace Assets.Code.Gui
{
    public class PackElement : SetupableElement<PackElement.ISetupModel>, ISetupable<PackAmountElementContentModel>, ISetupable<ClaimableRewardItemModel>, ISetupable<TimedBoosterContentModel>
    {
        /// <summary>
        /// Common read-only view of every source model, so the drawing and tap code reads only this
        /// interface and never the concrete model types.
        /// </summary>
        public interface ISetupModel
        {
            string TranslationId { get; }
            int Amount { get; }
            AssetBundleEntryModel Icon { get; }
            AbstractBoosterContentModel Booster { get; }
            bool IsPremiumRod { get; }
            bool IsEmpty { get; }
            RodContentModel RodContent { get; }
            RodModel Rod { get; }
            bool HasTooltip { get; }
        }

        /// <summary>
        /// Default answers of null, 0 and false, so that wrappers built on it override only the
        /// members their source actually supplies.
        /// </summary>
        private class ModelAdapter : ISetupModel
        {
            public virtual string TranslationId { get { return null; } }
            public virtual int Amount { get { return 0; } }
            public virtual AssetBundleEntryModel Icon { get { return null; } }
            public virtual AbstractBoosterContentModel Booster { get { return null; } }
            public virtual bool IsPremiumRod { get { return false; } }
            public virtual bool IsEmpty { get { return false; } }
            public virtual RodContentModel RodContent { get { return null; } }
            public virtual RodModel Rod { get { return null; } }
            public virtual bool HasTooltip { get { return false; } }
        }

        /// <summary>
        /// Every member except IsEmpty dereferences pack, so IsEmpty must be checked before reading
        /// the rest; OnModelChanged does this.
        /// </summary>
        private class PackAmountElementWrapper : ISetupModel
        {
            private readonly PackAmountElementContentModel pack;
            public PackAmountElementWrapper(PackAmountElementContentModel pack)
            {
                this.pack = pack;
            }

            public string TranslationId { get { return pack.TranslationId; } }
            /// <summary>
            /// Shows the upper bound of the pack's amount range, converted with an explicit int
            /// cast.
            /// </summary>
            public int Amount { get { return (int)(pack.Amount.Max); } }
            public AssetBundleEntryModel Icon { get { return pack.Pack.PackIcon; } }
            /// <summary>
            /// The booster exists only when the pack is a BoosterPackElementContentModel; for any
            /// other pack type the as-cast yields null.
            /// </summary>
            public AbstractBoosterContentModel Booster { get { return (pack.Pack as BoosterPackElementContentModel).SafeCast(p => p.Booster); } }
            /// <summary>
            /// Both PREMIUM and PREMIUM_GEAR count as a premium rod, and that also turns on the
            /// tooltip in HasTooltip.
            /// </summary>
            public bool IsPremiumRod { get { return pack.Pack.Type == PackElementType.PREMIUM || pack.Pack.Type == PackElementType.PREMIUM_GEAR; } }
            public bool IsEmpty { get { return pack == null; } }
            /// <summary>
            /// Rod content is offered only for ROD packs, and the ?. returns null if such a pack is
            /// not actually a RodPackElementContentModel.
            /// </summary>
            public RodContentModel RodContent { get { return pack.Pack.Type == PackElementType.ROD ? (pack.Pack as RodPackElementContentModel)?.RodContentModel : null; } }
            public RodModel Rod { get { return null; } }
            public bool HasTooltip { get { return pack.Pack.Type == PackElementType.BUFF || pack.Pack.Type == PackElementType.RESOURCE || IsPremiumRod; } }
        }

        /// <summary>
        /// Passes the claimable item through mostly unchanged: the rod comes straight from the
        /// item, there is never rod content, and the tooltip is on for HC, SC, buff or premium
        /// extended gear items.
        /// </summary>
        private class ClaimableRewardItemModelWrapper : ISetupModel
        {
            private readonly ClaimableRewardItemModel item;
            public ClaimableRewardItemModelWrapper(ClaimableRewardItemModel item)
            {
                this.item = item;
            }

            public string TranslationId { get { return item.TranslationId; } }
            public int Amount { get { return item.Amount; } }
            public AssetBundleEntryModel Icon { get { return item.LargeIcon; } }
            public AbstractBoosterContentModel Booster { get { return item.Booster; } }
            public bool IsPremiumRod { get { return item.IsPremiumExtendedGear; } }
            public bool IsEmpty { get { return item == null; } }
            public RodContentModel RodContent { get { return null; } }
            public RodModel Rod { get { return item.Rod; } }
            public bool HasTooltip { get { return item.IsHC || item.IsSC || item.IsBuff || IsPremiumRod; } }
        }

        /// <summary>
        /// The booster is the item itself and the amount is fixed at 1, so a tap always goes to the
        /// booster popup; HasTooltip stays false from ModelAdapter.
        /// </summary>
        private class TimedBoosterContentModelWrapper : ModelAdapter
        {
            private readonly TimedBoosterContentModel item;
            public TimedBoosterContentModelWrapper(TimedBoosterContentModel item)
            {
                this.item = item;
            }

            public override string TranslationId { get { return item.TranslationId; } }
            public override int Amount { get { return 1; } }
            public override AssetBundleEntryModel Icon { get { return item.LargeIcon; } }
            public override AbstractBoosterContentModel Booster { get { return item; } }
            public override bool IsEmpty { get { return item == null; } }
        }

        /// <summary>
        /// Prestige points have no source model: the translation id is fixed, the icon is loaded
        /// from a Resources path, and the tooltip is always on.
        /// </summary>
        private class PrestigePointsRewardModelWrapper : ModelAdapter
        {
            public PrestigePointsRewardModelWrapper(int amount)
            {
                // Icon and Amount are get-only overrides, so they can be assigned only here in the
                // constructor.
                this.Amount = amount;
                this.Icon = AssetBundleEntryModel.CreateFromResource("Icons/prestige-points-icon");
            }

            public override string TranslationId { get { return "prestigePointsRewardItem"; } }
            public override AssetBundleEntryModel Icon { get; }
            public override int Amount { get; }
            public override bool HasTooltip { get { return true; } }
        }

        #pragma warning disable CS0414 // The private field `PackElement.icon' is assigned but its value is never used
        #pragma warning disable 0169
        /// <summary>
        /// Optional serialized views; every use below null-checks them, so a prefab can leave out
        /// any of them.
        /// </summary>
        [SerializeField] private RewardAmountTextContent amountText = null;
        [SerializeField] private LockitTextContent nameText = null;
        [SerializeField] private AssetBundleSpriteQuadContent icon = null;
        [SerializeField] private DraftCardsStateSwitchInjector draftStateSwitch = null;
        [SerializeField] private ToggleStateSwitch rodStateSwitch = null;
        [SerializeField] private RodThumbnailInjector rodThumbnail = null;
        [SerializeField] private RodInfoElementInjector rodCard = null;
        [SerializeField] private RewardItemTooltipElementInjector itemTooltip = null;

        /// <summary>
        /// Resting local position of the icon, restored when the tooltip hides.
        /// </summary>
        private Vector3 initIconPosition;
        /// <summary>
        /// Offset of -350 on z added to the icon's position while its tooltip is shown.
        /// </summary>
        private readonly Vector3 highlightPosition = new Vector3(0f, 0f, -350f);
        /// <summary>
        /// Makes sure the tooltip callbacks are added, and its text set, only on the first open.
        /// </summary>
        private bool itemTooltipEventsAttached;
        private bool clickedEnabled = true;
        /// <summary>
        /// Makes sure the rod click handlers are subscribed only once, however many times the model
        /// changes.
        /// </summary>
        private bool rodClicksInitialized = false;

        /// <summary>
        /// Routes taps on the icon into NotifyTap and records the icon's starting position.
        /// </summary>
        private void Awake()
        {
            if (icon != null)
            {
                icon.gameObject.GetGestureHandlers().tap.Add(NotifyTap);
                initIconPosition = icon.transform.localPosition;
            }
        }

        public void Setup(PackAmountElementContentModel m)
        {
            base.Setup(new PackAmountElementWrapper(m));
        }
        public void Setup(ClaimableRewardItemModel m)
        {
            base.Setup(new ClaimableRewardItemModelWrapper(m));
        }
        public void Setup(TimedBoosterContentModel m)
        {
            base.Setup(new TimedBoosterContentModelWrapper(m));
        }
        public void SetupPrestigePointsReward(int amount)
        {
            base.Setup(new PrestigePointsRewardModelWrapper(amount));
        }

        /// <summary>
        /// Each of these overloads uses the injector's Component as the PackElement to set up.
        /// </summary>
        public static void SetupElements(IEnumerable<IconPackElementInjector> elements, ClaimableRewardModel model, PackLayout packLayout = null)
        {
            SetupElements(elements, model, t => t.Component, packLayout);
        }

        public static void SetupElements(IEnumerable<IconPackElementInjector> elements, PackContentModel model, PackLayout packLayout = null)
        {
            SetupElements(elements, model, t => t.Component, packLayout);
        }

        public static void SetupElements(IEnumerable<IconPackElementInjector> elements, RewardContentModel model, PackLayout packLayout = null)
        {
            // Only the reward's CurrentPack is laid out.
            SetupElements(elements, model.CurrentPack, t => t.Component, packLayout);
        }

        /// <summary>
        /// Turning clicks off also closes any open tooltip and disables the rod card and rod
        /// thumbnail clicks.
        /// </summary>
        public void SetupClickEnabled(bool shouldEnableClicking)
        {
            clickedEnabled = shouldEnableClicking;
            SetRodClickEnabled(clickedEnabled);

            if (!clickedEnabled)
                CloseItemTooltip();
        }

        private void SetRodClickEnabled(bool enabled)
        {
            if (rodCard != null)
            {
                rodCard.Component.SetEnabled(enabled);
            }
            if (rodThumbnail != null)
            {
                rodThumbnail.Component.SetEnabled(enabled);
            }
        }

        protected override void OnModelChanged()
        {
            base.OnModelChanged();

            // The rod is looked up only for a non-empty model, because the wrappers dereference
            // their source. If a rod card exists, only the card's click is hooked; the thumbnail
            // is hooked only when there is no card.
            if (!model.IsEmpty && GetRodModel() != null && !rodClicksInitialized)
            {
                if (rodCard != null)
                {
                    rodCard.Component.clicked += OnRodClicked;
                }
                else if (rodThumbnail != null)
                {
                    rodThumbnail.Component.clicked += OnRodThumbnailClicked;
                }
                SetRodClickEnabled(clickedEnabled);
                rodClicksInitialized = true;
            }

            // An empty model hides the whole element instead of drawing blank views.
            if (!model.IsEmpty)
            {
                gameObject.SetActive(true);
                DoSetup();
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Rod clicks reuse NotifyTap with a null TapInfo; NotifyTap never reads that argument.
        /// </summary>
        private void OnRodClicked(RodModel rodModel)
        {
            NotifyTap(null);
        }

        private void OnRodThumbnailClicked(RodThumbnail rodModel)
        {
            NotifyTap(null);
        }

        /// <summary>
        /// Slot i gets item i; for example, with 5 slots and 3 items, slots 0 to 2 are shown and
        /// set up and slots 3 and 4 are hidden. Items beyond the slot count are not shown. The
        /// layout is revalidated after the visibility changes.
        /// </summary>
        private static void SetupElements<T>(IEnumerable<T> elements, ClaimableRewardModel model, Func<T, PackElement> converter, PackLayout packLayout = null) where T : MonoBehaviour
        {
            int i = 0;
            foreach (T element in elements)
            {
                if (i < model.Summary.Items.Count)
                {
                    element.gameObject.SetActive(true);
                    converter(element).Setup(model.Summary.Items[i]);
                }
                else
                {
                    element.gameObject.SetActive(false);
                }

                i++;
            }

            if (packLayout != null)
            {
                packLayout.Revalidate();
            }
        }

        /// <summary>
        /// Same slot-filling rule as the overload above, applied to the pack's element models.
        /// </summary>
        private static void SetupElements<T>(IEnumerable<T> elements, PackContentModel model, Func<T, PackElement> converter, PackLayout packLayout = null) where T : MonoBehaviour
        {
            int i = 0;
            foreach (T element in elements)
            {
                if (i < model.PackElementModels.Count)
                {
                    element.gameObject.SetActive(true);
                    converter(element).Setup(model.PackElementModels[i]);
                }
                else
                {
                    element.gameObject.SetActive(false);
                }

                i++;
            }

            if (packLayout != null)
            {
                packLayout.Revalidate();
            }
        }

        private void DoSetup()
        {
            nameText?.Setup(model.TranslationId);
            amountText?.SetAmount(model.Amount);

            if (icon != null)
            {
                // The icon's Count parameter is kept equal to the displayed amount.
                icon.Context.StandardParameters.Count = model.Amount;
                icon.AssetBundleEntryModel = model.Icon;
            }

            int draftAmount = GetDraftAmount();
            // Draft amount 3 maps to state C and 2 maps to B. Any other value maps to A, including
            // the default of 1 when there are no booster params; for example, 5 gives A.
            draftStateSwitch?.Component.Switch(draftAmount == 3 ? DraftCardsStateSwitch.State.C : draftAmount == 2 ? DraftCardsStateSwitch.State.B : DraftCardsStateSwitch.State.A);

            RodModel rodModel = GetRodModel();
            if (rodStateSwitch != null)
            {
                // The thumbnail is tried first, and because || short-circuits, the card is set up
                // only when the thumbnail was not. The switch shows whether either one took the
                // rod.
                var isRodSetup = SetupRodThumbnail(rodModel, model.RodContent) || SetupRodCard(rodModel);
                rodStateSwitch.Switch(isRodSetup);
            }
        }

        /// <summary>
        /// Prefers a concrete RodModel over rod content; returns false when there is no thumbnail
        /// or nothing to show.
        /// </summary>
        private bool SetupRodThumbnail(RodModel rodModel, RodContentModel rodContentModel)
        {
            if (rodThumbnail == null)
            {
                return false;
            }

            if (rodModel != null)
            {
                rodThumbnail.Component.Setup(rodModel);
                return true;
            }

            if (rodContentModel != null)
            {
                rodThumbnail.Component.Setup(rodContentModel);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unlike the thumbnail, the card can show only a concrete RodModel.
        /// </summary>
        private bool SetupRodCard(RodModel rodModel)
        {
            if (rodCard == null)
            {
                return false;
            }

            if (rodModel != null)
            {
                rodCard?.Component.Setup(rodModel);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns whether the tap was handled. It is ignored when there is no model or clicks are
        /// disabled, and a booster takes priority over the tooltip.
        /// </summary>
        private bool NotifyTap(TapInfo tapInfo)
        {
            if (model == null || !clickedEnabled)
            {
                return false;
            }

            if (model.Booster != null)
            {
                OpenBoosterPopup();
                return true;
            }
            else if (model.HasTooltip)
            {
                OpenItemTooltip();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lets the tap be triggered from the Unity inspector's context menu.
        /// </summary>
        [ContextMenu("NotifyTap")]
        private void NotifyTap()
        {
            NotifyTap(new TapInfo());
        }

        /// <summary>
        /// Nothing opens if the booster has no params for the player's last unlocked fishery or
        /// league; otherwise the popup model goes to the enclosing Window.
        /// </summary>
        private void OpenBoosterPopup()
        {
            var boosterParams = GetBoosterParams();
            if (boosterParams == null)
                return;

            var popupModel = new BoosterPopupModel(boosterParams, model.Booster.TranslationId, model.Booster.LargeIcon, null);
            var window = GetWindow();
            window.OnBoosterTapped(popupModel);
        }

        private Window GetWindow()
        {
            return gameObject.GetComponentInParent<Window>();
        }

        /// <summary>
        /// The tooltip text is chosen on the first open only: premium rods use a shared text id and
        /// everything else uses the item's own translation id.
        /// </summary>
        private void OpenItemTooltip()
        {
            if (itemTooltip == null)
                return;

            itemTooltip.gameObject.SetActive(true);

            if (!itemTooltipEventsAttached)
            {
                itemTooltip.Component.BeforeShow.Add(OnTooltipShown);
                itemTooltip.Component.AfterHide.Add(OnTooltipHidden);
                itemTooltipEventsAttached = true;

                var tooltipText = model.IsPremiumRod ? "premiumExtendedGearTooltipText" : model.TranslationId;
                itemTooltip.Component.Setup(tooltipText);
            }

            itemTooltip.Component.Show();
        }

        private void CloseItemTooltip()
        {
            itemTooltip?.Component?.Hide();
        }

        /// <summary>
        /// Re-reads the resting position on every show before adding the offset, so the position
        /// restored on hide is current.
        /// </summary>
        private void OnTooltipShown(TooltipElement tooltip)
        {
            if (icon != null)
            {
                initIconPosition = icon.transform.localPosition;
                icon.transform.localPosition = initIconPosition + highlightPosition;
            }
        }

        private void OnTooltipHidden(TooltipElement tooltip)
        {
            if (icon != null)
            {
                icon.transform.localPosition = initIconPosition;
            }
        }

        /// <summary>
        /// Params for the player's last unlocked fishery are preferred, with league params as the
        /// fallback; the result is null when there is no booster or neither lookup finds params.
        /// </summary>
        private BoosterParamsContentModel GetBoosterParams()
        {
            return model.Booster != null
                ? model.Booster.GetParamsForFishery(Game.Instance.PlayerManager.Player.Profile.LastUnlockedFishery.Id) ??
                  model.Booster.GetParamsForLeague(Game.Instance.PlayerManager.Player.Profile.LeagueId)
                : null;
        }

        private int GetDraftAmount()
        {
            // With no booster params the draft amount defaults to 1, which selects state A.
            return GetBoosterParams()?.DraftAmount ?? 1;
        }

        private RodModel GetRodModel()
        {
            // The model's own rod wins; otherwise the booster params may name a specific rod card.
            return model.Rod ?? (GetBoosterParams()?.SpecifiedRodCard);
        }
    }
}
