namespace Dallato
{
    /// <summary>
    /// Something that shows the four models given to it.
    /// </summary>
    public interface ISetupable<T1, T2, T3, T4>
    {
        void Setup(T1 model1, T2 model2, T3 model3, T4 model4);
    }
}
