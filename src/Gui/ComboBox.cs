using System.Collections.Generic;
using System.Linq;
using Dallato;
using UnityEngine;

namespace Assets.Code.Gui
{
	/// <summary>
	/// A choice among items: shows the text of the item selected.
	/// </summary>
	public class ComboBox : MonoBehaviour
	{
		[SerializeField] private TextContent selectedText;

		private List<ComboBoxItem> items = new List<ComboBoxItem>();
		private ComboBoxItem selected;

		/// <summary>
		/// The items to choose from; the first is selected.
		/// </summary>
		public void Setup(IEnumerable<ComboBoxItem> items)
		{
			this.items = items.ToList();
			Show(this.items.FirstOrDefault());
		}

		/// <summary>
		/// Selects the item of the value.
		/// </summary>
		public void Select(object data)
		{
			Show(items.First(item => item.Data.Equals(data)));
		}

		public T GetSelected<T>()
		{
			return (T)selected.Data;
		}

		private void Show(ComboBoxItem item)
		{
			selected = item;
			selectedText.Text = item == null ? "" : item.Text;
		}
	}
}
