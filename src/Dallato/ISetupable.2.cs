namespace Dallato
{
    /// <summary>
    /// Something that shows the two models given to it.
    /// </summary>
    public interface ISetupable<T1, T2>
    {
        void Setup(T1 model1, T2 model2);
    }
}
