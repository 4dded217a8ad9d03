namespace Assets.Code.Gui
{
	/// <summary>
	/// A choice of a combo box: the value chosen and the text it shows.
	/// </summary>
	public class ComboBoxItem
	{
		public ComboBoxItem(object data, string text)
		{
			Data = data;
			Text = text;
		}

		public object Data { get; }

		public string Text { get; }
	}
}
