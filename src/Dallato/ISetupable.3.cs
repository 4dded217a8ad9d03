namespace Dallato
{
    /// <summary>
    /// Something that shows the three models given to it.
    /// </summary>
    public interface ISetupable<T1, T2, T3>
    {
        void Setup(T1 model1, T2 model2, T3 model3);
    }
}
