/*
 * Shows a row of level stars. The first count stars are lit, the first maxCount slots (capped by
 * the slot count) are visible, and the rest are hidden.
 */
using Assets.Code.Gui.TemplatedInjectors;
using Dallato;
using UnityEngine;

namespace Assets.Code.View.Elements.Gear
{
    public class RodStarsPanel : MonoBehaviour
    {
        [SerializeField]
        private LevelStarElementInjector[] levelStarElementInjectors;

        [SerializeField]
        private PackLayout layout;

        public void Setup(int count, int maxCount)
        {
            // A negative count hides the whole panel and skips every update below.
            gameObject.SetActive(count >= 0);

            // Example: count 2 and maxCount 3 with 5 slots light stars 0 and 1, show slots 0 to 2,
            // and hide slots 3 and 4.
            var actualMaxCount = Mathf.Min(levelStarElementInjectors.Length, maxCount);
            if (count >= 0)
            {
                for (int i = 0; i < levelStarElementInjectors.Length; i++)
                {
                    bool isActive = i < count;
                    levelStarElementInjectors[i].Component.SetActive(isActive, boolAnimationInside: false);
                }

                // Slots below actualMaxCount are shown and the rest hidden, so a reused panel
                // follows the latest maxCount.
                for(int i = 0; i < levelStarElementInjectors.Length; i++)
                {
                    levelStarElementInjectors[i].gameObject.SetActive(i < actualMaxCount);
                }

                layout.Revalidate();
            }
        }
    }
}
