/*
 * Represents one timed booster slot: its booster id, target league and content, whether it is the
 * slot being opened, and the price to open it now. An empty id marks an empty slot. Update
 * refreshes all of this and, for the opening slot, builds a price schedule sorted latest first,
 * with a Timer task that moves to the next price when its time comes. The receive-animation flag
 * rises when an empty slot gets a booster and is cleared by NotifyReceiveAnimationFinished.
 */
using Assets.Code.Enums;
using Assets.Code.Model.Content;
using Assets.Code.Model.Content.Duels;
using Assets.Code.Model.Content.Item.Booster;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Model.Player
{
    public class TimedBoosterModel : BaseUpdatableModel
    {
        private int openingIndex = -1;
        private float openingTimestamp;
        /// <summary>
        /// Id of the scheduled price-step task, -1 when none; Update removes any earlier task
        /// before a new one may be added.
        /// </summary>
        private int timerTaskId = -1;
        private List<Price> prices;
        private int currentPriceIndex;
        private bool waitingForReceiveAnimation;
        /// <summary>
        /// Price shown for an empty slot: zero hard currency.
        /// </summary>
        private SinglePriceContentModel emptyPrice = new SinglePriceContentModel(ResourceType.HARD_CURRENCY, 0);

        public TimedBoosterModel(TimedBooster proto, ContentModel contentModel, int index, int openingIndex, float openingTimestamp, List<TimedBoosterInstantOpenPrice> openPrices, string lastUnlockedFisheryId)
        {
            Update(proto, contentModel, index, openingIndex, openingTimestamp, openPrices, lastUnlockedFisheryId);
            waitingForReceiveAnimation = false;
        }

        public void Update(TimedBooster proto, ContentModel contentModel, int index, int openingIndex, float openingTimestamp, List<TimedBoosterInstantOpenPrice> openPrices, string lastUnlockedFisheryId)
        {
            // Emptiness before the update is captured so a change from empty to filled can be
            // detected.
            bool isNull = IsNull;
            Id = proto.boosterId;
            Index = index;
            this.openingIndex = openingIndex;
            this.openingTimestamp = openingTimestamp;
            if (IsNull)
            {
                League = null;
                Content = null;
            }
            else
            {
                League = contentModel.GetLeague(proto.targetLeague);
                Content = contentModel.GetTimedBooster(Id);
            }

            if (timerTaskId != -1)
            {
                Timer.RemoveTask(timerTaskId);
                timerTaskId = -1;
            }

            if (index == openingIndex)
            {
                var now = (int)Timer.TimeFromStart;
                // Each step gets an absolute time: with now 50 and an offset of 30, the step
                // starts at 80.
                prices = openPrices.ConvertAll((TimedBoosterInstantOpenPrice p) => new Price()
                {
                    price = new SinglePriceContentModel(p.price),
                    timestamp = now + p.time
                });
                // Sorted latest first, so FindIndex returns the most recent step already reached.
                prices.Sort((Price p1, Price p2) => p2.timestamp.CompareTo(p1.timestamp));
                UpdateCurrentPriceIndex();
            }

            if (isNull && !IsNull)
            {
                waitingForReceiveAnimation = true;
            }

            SignalUpdate();
        }

        private class Price
        {
            public int timestamp;
            public SinglePriceContentModel price;
        }

        public void UpdateOpeningIndex(int openingIndex, float openingTimestamp)
        {
            UpdateValue(ref this.openingTimestamp, openingTimestamp);
            UpdateValue(ref this.openingIndex, openingIndex);
        }

        public void UpdateClaimed()
        {
            // Clearing the id makes the slot empty, so IsNull holds and the instant-open price
            // falls back to zero.
            Id = "";
            League = null;
            Content = null;
        }

        public string Id { get; private set; }
        public LeagueContentModel League { get; private set; }
        public TimedBoosterContentModel Content { get; private set; }
        public bool IsDuringOpen => openingIndex == Index;
        public float OpeningTimestamp => openingIndex == Index ? openingTimestamp : 0;
        /// <summary>
        /// True only for the opening slot once its opening time has passed.
        /// </summary>
        public bool CanBeClaimed => IsDuringOpen && (openingTimestamp < Timer.TimeFromStart);
        public float TimeToOpenBooster => Mathf.Max(0, OpeningTimestamp - Timer.TimeFromStart);
        public bool IsNull => string.IsNullOrEmpty(Id);
        /// <summary>
        /// A filled slot can start only when no slot at all is opening.
        /// </summary>
        public bool CanBeStarted => !IsNull && (openingIndex == -1);
        public int Index { get; private set; }
        public int OpeningIndex => openingIndex;

        /// <summary>
        /// The opening slot uses its current price step; other filled slots use the content unlock
        /// price.
        /// </summary>
        public SinglePriceContentModel PriceToInstantOpen => IsNull ? emptyPrice : (Index == openingIndex ? prices[currentPriceIndex].price : Content.UnlockPrice);
        public BoosterParamsContentModel BoosterModel => Content.GetParamsForLeague(this.League.Id);
        public bool WaitingForReceiveAnimation => waitingForReceiveAnimation;

        public void NotifyReceiveAnimationFinished()
        {
            if (waitingForReceiveAnimation)
            {
                waitingForReceiveAnimation = false;
                SignalUpdate();
            }
        }

        private void UpdateCurrentPriceIndexAndSignalUpdate()
        {
            UpdateCurrentPriceIndex();
            SignalUpdate();
        }

        /// <summary>
        /// Example: timestamps [100, 60, 20] at time 70 give index 1 (price from 60); the next
        /// check is scheduled 100-70+2 = 32 seconds later. If no step has been reached yet, index 0
        /// is used.
        /// </summary>
        private void UpdateCurrentPriceIndex()
        {
            currentPriceIndex = prices.FindIndex((Price p) => p.timestamp <= Timer.TimeFromStart);
            if (currentPriceIndex == -1)
            {
                currentPriceIndex = 0;
            }
            if (currentPriceIndex > 0)
            {
                // The task runs two seconds after the next step's time, so FindIndex then picks
                // that step.
                timerTaskId = Timer.AddTask(UpdateCurrentPriceIndexAndSignalUpdate, prices[currentPriceIndex - 1].timestamp - Timer.TimeFromStart + 2);
            }
        }
    }
}
