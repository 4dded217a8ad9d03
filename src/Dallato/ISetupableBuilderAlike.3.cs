namespace Dallato
{
    /// <summary>
    /// Something set up with three models that returns itself, so that further calls can be chained.
    /// </summary>
    public interface ISetupableBuilderAlike<TBuilder, T1, T2, T3>
    {
        TBuilder Setup(T1 model1, T2 model2, T3 model3);
    }
}
