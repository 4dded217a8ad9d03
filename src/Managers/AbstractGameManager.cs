using Assets.Code.Model.Content;
using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Base of the managers: components on the game object, reaching the game and the other managers through Game.
	/// Game calls the hooks: OnGameStarted once every manager exists, OnGameModelAvailable once the content is
	/// built, OnGameStopped when the game ends.
	/// </summary>
	public abstract class AbstractGameManager : MonoBehaviour
	{
		protected Game Game
		{
			get { return Game.Instance; }
		}

		/// <summary>
		/// The game's content; null until the content model is available.
		/// </summary>
		protected ContentModel Content
		{
			get { return Game.content; }
		}

		public virtual void OnGameStarted()
		{
		}

		public virtual void OnGameModelAvailable()
		{
		}

		public virtual void OnGameStopped()
		{
		}

		protected virtual void OnDestroy()
		{
		}
	}
}
