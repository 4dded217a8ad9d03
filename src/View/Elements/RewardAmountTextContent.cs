using Dallato;

namespace Assets.Code.View.Elements
{
	/// <summary>
	/// A text showing the amount of a reward.
	/// </summary>
	public class RewardAmountTextContent : TextContent
	{
		public void SetAmount(int amount)
		{
			Text = amount.ToString();
		}
	}
}
