/*
 * Wraps a lure group's fishery condition. CardsFromLastFishery holds only for offset 0 with
 * SingleFishery set, e.g. offset 1 with SingleFishery true gives false.
 */
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model.Content.Item.Booster
{
    public class FisheryConditionContentModel
    {
        public FisheryConditionContentModel(FisheryConditionMsg fisheryConditionMsg)
        {
            OffsetFromCurrent = fisheryConditionMsg.offsetFromCurrent;
            SingleFishery = fisheryConditionMsg.singleFishery;
        }
		
        public int OffsetFromCurrent { get; }
        public bool SingleFishery { get; }

        public bool CardsFromLastFishery
        {
            get { return OffsetFromCurrent == 0 && SingleFishery; }
        }
    }
}
