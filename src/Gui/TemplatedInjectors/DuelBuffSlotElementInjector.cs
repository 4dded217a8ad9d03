/*
 * Applies the inspector-chosen minimenu position, CENTER by default, to the duel buff slot. Unlike
 * the other injectors, this happens in Awake right after base Awake rather than in InitInstance.
 */
using Assets.Code.View.Elements.Buffs;
using UnityEngine;


namespace Assets.Code.Gui.TemplatedInjectors
{
    internal class DuelBuffSlotElementInjector : TemplatedInjector<DuelBuffSlotElement>
    {
        [SerializeField]
        private DuelBuffSlotElement.MinimenuPosition minimenuPosition = DuelBuffSlotElement.MinimenuPosition.CENTER;

        protected override void Awake()
        {
            base.Awake();
            Component.SetMinimenuPosition(this.minimenuPosition);
        }
    }
}
