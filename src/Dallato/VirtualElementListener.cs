namespace Dallato
{
	/// <summary>
	/// An element of a virtual group told when it is set up only to be measured.
	/// </summary>
	public interface VirtualElementListener
	{
		void BeforeMeasure();

		void AfterMeasure();
	}
}
