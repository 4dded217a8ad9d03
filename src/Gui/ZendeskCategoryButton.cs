using Assets.Code.Managers;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// A button of a support subject, named by its category's translation.
	/// </summary>
	public class ZendeskCategoryButton : Button
	{
		[SerializeField] private LockitTextContent label;

		public void Setup(ZendeskManager.Category category)
		{
			label.Text = "support_category_" + category.ToString().ToLowerInvariant();
		}
	}
}
