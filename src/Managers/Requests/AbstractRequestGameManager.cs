namespace Assets.Code.Managers.Requests
{
	/// <summary>
	/// Base of the managers that answer the game's requests (as the event manager does for the events) rather than
	/// holding a model of their own; a game manager like the others.
	/// </summary>
	public abstract class AbstractRequestGameManager : AbstractGameManager
	{
	}
}
