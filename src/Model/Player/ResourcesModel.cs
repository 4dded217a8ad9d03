using System.Collections.Generic;
using Assets.Code.Enums;
using Assets.Code.Model.Content.Price;
using Assets.Code.Model.Proto;
using Assets.Code.Utils;

namespace Assets.Code.Model.Player
{
    /// <summary>
    /// How much of each resource (soft and hard currency) the player has, as the server last told.
    /// </summary>
    public class ResourcesModel : BaseUpdatableModel
    {
        private readonly Dictionary<ResourceType, long> amounts = new Dictionary<ResourceType, long>();

        /// <summary>
        /// Resources the message leaves out keep their amount.
        /// </summary>
        public void Update(List<Resource> resources)
        {
            Lock();
            foreach (Resource resource in resources)
            {
                ResourceType type = resource.type.ToContentModel();
                if (GetAmount(type) != resource.amount)
                {
                    amounts[type] = resource.amount;
                    SignalUpdate();
                }
            }
            Unlock();
        }

        public long GetAmount(ResourceType resourceType)
        {
            long amount;
            amounts.TryGetValue(resourceType, out amount);
            return amount;
        }

        public bool CanPay(SinglePriceContentModel price)
        {
            return GetAmount(price.ResourceType) >= price.Price;
        }
    }
}
