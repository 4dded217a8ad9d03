using UnityEngine;

namespace Assets.Code.Managers
{
	/// <summary>
	/// Base of the managers: components on the game object, reaching the game and the other managers through Game.
	/// </summary>
	public abstract class AbstractGameManager : MonoBehaviour
	{
		protected Game Game
		{
			get { return Game.Instance; }
		}
	}
}
