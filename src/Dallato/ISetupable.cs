namespace Dallato
{
    /// <summary>
    /// Something that shows a model given to it.
    /// </summary>
    public interface ISetupable<T>
    {
        void Setup(T model);
    }
}
