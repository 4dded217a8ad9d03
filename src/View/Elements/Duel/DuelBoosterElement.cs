/*
 * Shows a contest booster indicator as on or off by switching its state switch according to the
 * given flag.
 */
using Assets.Code.Gui.StateSwitches;
using UnityEngine;

namespace Assets.Code.View.Elements.Duel
{
    public class DuelBoosterElement : MonoBehaviour
    {
        [SerializeField]
        private ContestBoosterElementStateSwitch stateSwitch;

        public void Setup(bool isActive)
        {
            stateSwitch.Switch(isActive? ContestBoosterElementStateSwitch.State.ON: ContestBoosterElementStateSwitch.State.OFF);
        }
    }
}
