using Assets.Code.Model;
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

		/// <summary>
		/// A range shows as "min-max", or as one number when both ends are the same.
		/// </summary>
		public void SetAmount(MinMaxModel amount)
		{
			int min = (int)amount.Min;
			int max = (int)amount.Max;
			Text = min == max ? min.ToString() : min + "-" + max;
		}
	}
}
