/*
 * Once base initialisation has finished, writes an inspector-set description id and icon sprite
 * into the rod property element.
 */
using UnityEngine;

namespace Assets.Code.Gui.TemplatedInjectors
{
    class BasicRodPropertyElementInjector : TemplatedInjector<Assets.Code.View.Elements.Gear.BasicRodPropertyElement>
    {
		[SerializeField] private string descriptionId;
		[SerializeField] private Sprite iconSprite;

        protected override void InitInstance()
        {
			base.InitInstance();
			Component.DescriptionId = descriptionId;
			Component.SetIcon(iconSprite);
		}
    }
}
