/*
 * Shows a rod reward tile with the amount, the level number as text, and a background tinted with
 * the level colour from Static.GetRodLevelColor.
 */
using Assets.Code.Utils;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
    public class RodSilhouetteThumbnail : MonoBehaviour
    {
        [SerializeField]
        private RewardAmountTextContent rodsAmount;
        [SerializeField]
        private TextContent starAmount;
        [SerializeField]
        private SpriteQuadContent colorableBackground;

        public void Setup(int level, int amount)
        {
            rodsAmount.SetAmount(amount);
            starAmount.Text = level.ToString();
            colorableBackground.Color = Static.GetRodLevelColor(level);
        }
    }
}
