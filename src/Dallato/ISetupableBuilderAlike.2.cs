namespace Dallato
{
    /// <summary>
    /// Something set up with two models that returns itself, so that further calls can be chained.
    /// </summary>
    public interface ISetupableBuilderAlike<TBuilder, T1, T2>
    {
        TBuilder Setup(T1 model1, T2 model2);
    }
}
