using System;
using System.Collections.Generic;

namespace Assets.Code.Utils
{
    /// <summary>
    /// Runs actions one after another, in the order added: each starts when the one before tells
    /// moveToNext, so they may overlap. The sequence ends when every action has finished.
    /// </summary>
    public class ActionSequencer
    {
        private readonly List<ActionSequence> actions = new List<ActionSequence>();

        public void Add(IEnumerable<ActionSequence> sequence)
        {
            actions.AddRange(sequence);
        }

        public void Run(Action onFinished)
        {
            Semaphore semaphore = new Semaphore(actions.Count);
            actions.ForEach(action => action.finished += semaphore.Decreament);
            semaphore.OnRelease(true, onFinished);
            if (actions.Count > 0)
            {
                RunAt(0);
            }
        }

        private void RunAt(int index)
        {
            ActionSequence action = actions[index];
            if (index + 1 < actions.Count)
            {
                action.moveToNext += () => RunAt(index + 1);
            }
            action.Run();
        }
    }
}
