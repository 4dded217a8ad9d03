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

        private int inputBlocks;

        public static Root GetInstance()
        {
            if (instance == null)
            {
                instance = FindObjectOfType<Root>();
            }
            return instance;
        }

        /// <summary>
        /// While any block is held, the GUI takes no input. Each BlockInput is released by one UnlockInput.
        /// </summary>
        public void BlockInput()
        {
            inputBlocks++;
        }

        public void UnlockInput()
        {
            if (inputBlocks > 0)
            {
                inputBlocks--;
            }
        }

        public bool IsInputBlocked
        {
            get { return inputBlocks > 0; }
        }
    }
}
