using Assets.Code.Model.Content;
using Assets.Code.Model.Proto.Content;

namespace Assets.Code.Model
{
    /// <summary>
    /// A challenge of the content. Nothing reads its rewards or its shop bundle, so it keeps neither.
    /// </summary>
    public class ChallengeContentModel
    {
        public ChallengeContentModel(ChallengeMsg msg, ChallengeRewardsContentModel rewards, ShopBundleContentModel shopBundle)
        {
        }
    }
}
