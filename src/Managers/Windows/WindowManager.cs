namespace Assets.Code.Managers.Windows
{
	/// <summary>
	/// The throbber: shown while the game waits, for as long as any caller that asked for it has not hidden it.
	/// </summary>
	public class WindowManager : AbstractGameManager
	{
		private int throbberCount;
		private int blockingThrobberCount;

		/// <summary>
		/// A blocking throbber also holds the player's input while it shows.
		/// </summary>
		public void ShowThrobber(bool blocking)
		{
			throbberCount++;
			if (blocking)
			{
				blockingThrobberCount++;
			}
		}

		/// <summary>
		/// Hides the throbber of one ShowThrobber call; blocking ones are taken first.
		/// </summary>
		public void HideThrobber()
		{
			if (throbberCount == 0)
			{
				return;
			}

			throbberCount--;
			if (blockingThrobberCount > throbberCount)
			{
				blockingThrobberCount = throbberCount;
			}
		}

		public bool HasThrobber
		{
			get { return throbberCount > 0; }
		}

		public bool IsInputBlockedByThrobber
		{
			get { return blockingThrobberCount > 0; }
		}
	}
}
