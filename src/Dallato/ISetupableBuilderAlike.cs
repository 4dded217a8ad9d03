namespace Dallato
{
    /// <summary>
    /// Something set up with a model that returns itself, so that further calls can be chained.
    /// </summary>
    public interface ISetupableBuilderAlike<TBuilder, T>
    {
        TBuilder Setup(T model);
    }
}
