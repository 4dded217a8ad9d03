namespace Dallato.Interfaces
{
	/// <summary>
	/// Something a tab turns on while it is selected.
	/// </summary>
	public interface IActivatable
	{
		void SetActive(bool active);
	}
}
