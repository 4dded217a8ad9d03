using System.Runtime.CompilerServices;
using Dallato;

namespace Tests
{
    /// <summary>
    /// The game tells the lockit texts their language is set up at login, before any window shows a text. The tests
    /// make texts without a login, so they do it once before any test runs; otherwise a text made and destroyed by
    /// one test would be updated when a later test's login comes.
    /// </summary>
    internal static class LockitReady
    {
        [ModuleInitializer]
        internal static void Initialize()
        {
            LockitTextContent.NotifyLockitChange();
        }
    }
}
