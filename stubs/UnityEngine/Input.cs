// Stand-in for the Unity engine (Input, KeyCode): the keyboard is this machine's console. A key typed in the console
// is down during the frame that first asks for keys after it was typed; with no console to read (input redirected),
// no key is ever down.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space = 32
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static int readFrame = -1;

        /// <summary>Whether the key went down in this frame.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            if (readFrame != Time.frameCount)
            {
                readFrame = Time.frameCount;
                ReadConsole();
            }
            return keysDown.Contains(key);
        }

        private static void ReadConsole()
        {
            keysDown.Clear();
            if (Console.IsInputRedirected)
            {
                return;
            }
            while (Console.KeyAvailable)
            {
                ConsoleKeyInfo typed = Console.ReadKey(true);
                if (typed.Key == ConsoleKey.Spacebar)
                {
                    keysDown.Add(KeyCode.Space);
                }
            }
        }
    }
}
