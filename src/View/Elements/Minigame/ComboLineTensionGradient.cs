/*
 * Shows the combo line-tension gradient: an animator flag toggles its visibility, and a progress
 * bar shows the product of two inputs.
 */
using UnityEngine;

namespace Assets.Code.View.Elements.Minigame {

    public class ComboLineTensionGradient : MonoBehaviour {

        private static readonly int COMBO_VISIBLE_BOOL_HASH_ID = Animator.StringToHash("comboVisible");

        #region Inspector
        [SerializeField]
        private Animator animator;
        [SerializeField]
        private ProgressBar gradientProgressBar;
        #endregion
        public void Setup(float multiplierProgress, float lineTension, bool comboIsActive) {
            animator.SetBool(COMBO_VISIBLE_BOOL_HASH_ID, comboIsActive);
            // For example, progress 0.5 and tension 0.8 give 0.4.
            gradientProgressBar.CurrentValue = multiplierProgress * lineTension;
        }
    }
}
