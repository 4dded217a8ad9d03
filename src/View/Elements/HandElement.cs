/*
 * Tutorial pointing hand. SetVisible maps true and false onto the ON and OFF tutorial states, and
 * StartTaping sets the animator's Taping bool, which nothing here resets.
 */
using Assets.Code.Gui.StateSwitches;
using UnityEngine;

namespace Assets.Code.View.Elements
{
    public class HandElement : MonoBehaviour {

        [SerializeField]
        ShowTutorialStateSwitch visibleStateSwitch;

        [SerializeField]
        Animator animator;

        public void SetVisible(bool visible)
        {
            visibleStateSwitch.Switch(visible ? ShowTutorialStateSwitch.State.ON : ShowTutorialStateSwitch.State.OFF);
        }

        public void StartTaping()
        {
            animator.SetBool("Taping", true);
        }

    }
}
