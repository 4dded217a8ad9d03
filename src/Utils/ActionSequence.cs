using System;

namespace Assets.Code.Utils
{
    /// <summary>
    /// An action run by an ActionSequencer: it tells when the next one may start (moveToNext) and
    /// when it has ended (finished).
    /// </summary>
    public interface ActionSequence
    {
        event Action moveToNext;

        event Action finished;

        void Run();
    }
}
