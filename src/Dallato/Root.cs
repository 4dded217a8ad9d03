using UnityEngine;

namespace Dallato
{
    /// <summary>
    /// The top of the GUI; its widget is the parent of widgets whose own parent has none.
    /// </summary>
    [AddComponentMenu("Dallato/Root")]
    public class Root : MonoBehaviour
    {
        private static Root instance;

        public static Root GetInstance()
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Root>();
            }
            return instance;
        }

        /// <summary>
        /// Held while the GUI should take no touches; each BlockInput is released by one UnlockInput. Nothing here
        /// reads touches, so neither has more to do.
        /// </summary>
        public void BlockInput()
        {
        }

        public void UnlockInput()
        {
        }
    }
}
