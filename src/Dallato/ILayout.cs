namespace Dallato
{
    /// <summary>
    /// Places the widgets below an object.
    /// </summary>
    public interface ILayout
    {
        void Revalidate();
    }
}
