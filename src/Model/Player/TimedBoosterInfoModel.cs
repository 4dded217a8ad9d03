/*
 * Keeps the timed booster slots in step with server messages and tracks which slot is opening and
 * when it finishes. Update reuses slot models by position and appends new ones, passing each the
 * opening index, opening time and instant-open prices, then points OpeningBooster at the opening
 * slot. UpdateOnStartOpeningBooster applies a locally started opening to every slot. Both signal
 * listeners afterwards.
 */
using Assets.Code.Model.Content;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;
using System.Collections.Generic;

namespace Assets.Code.Model.Player
{
    public class TimedBoosterInfoModel : BaseUpdatableModel
    {
        public TimedBoosterInfoModel()
        {
            Boosters = new List<TimedBoosterModel>();
        }

        public void Update(TimedBoosterInfo proto, ContentModel contentModel, string lastUnlockedFisheryId)
        {
            if (proto == null)
            {
                return;
            }
            // -1 means no slot is opening; each booster compares its own index with this value.
            int openingIndex = proto.openingBoosterInfo == null ? -1 : proto.openingBoosterInfo.index;
            if (proto.openingBoosterInfo != null)
            {
                // The remaining duration becomes an absolute Timer time; without opening info the
                // previous timestamp is kept and passed on.
                OpeningTimestamp = Timer.TimeFromStart + proto.openingBoosterInfo.timeToOpen;
            }

            var openingPrices = proto.openingBoosterInfo != null ? proto.openingBoosterInfo.prices : new List<TimedBoosterInstantOpenPrice>();
            for (var i = 0; i < proto.timedBoosters.Count; i++)
            {
                // Slots past the new count stay in the list, since it is never trimmed.
                if (i < Boosters.Count)
                {
                    Boosters[i].Update(proto.timedBoosters[i], contentModel, i, openingIndex, OpeningTimestamp, openingPrices, lastUnlockedFisheryId);
                }
                else
                {
                    Boosters.Add(new TimedBoosterModel(proto.timedBoosters[i], contentModel, i, openingIndex, OpeningTimestamp, openingPrices, lastUnlockedFisheryId));
                }
            }
            OpeningBooster = openingIndex == -1 ? null : Boosters[proto.openingBoosterInfo.index];
            SignalUpdate();
        }

        public void UpdateOnStartOpeningBooster(int index, float timeToOpen)
        {
            OpeningBooster = index == -1 ? null : Boosters[index];
            OpeningTimestamp = Timer.TimeFromStart + timeToOpen;
            foreach (var booster in Boosters)
            {
                booster.UpdateOpeningIndex(index, OpeningTimestamp);
            }
            SignalUpdate();
        }

        public List<TimedBoosterModel> Boosters { get; private set; }
        public TimedBoosterModel OpeningBooster { get; private set; }
        public float OpeningTimestamp { get; private set; }
    }
}
