using System;
using System.Diagnostics;
using System.Threading;
using Assets.Code;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Does what the engine player does: creates the scene's GUI root and the root GameObject, adds Game to it and
    /// runs frames until the frame count given on the command line runs out (none: until stopped).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
            new GameObject("Root").AddComponent<Dallato.Widget>().gameObject.AddComponent<Dallato.Root>();
            var root = new GameObject("Game");
            root.AddComponent<Game>();
            var clock = Stopwatch.StartNew();
            var last = clock.Elapsed;
            for (int i = 0; i < frames && !Application.QuitRequested; i++)
            {
                var now = clock.Elapsed;
                Engine.Frame((float)(now - last).TotalSeconds);
                last = now;
                Thread.Sleep(16);
            }
            Engine.Shutdown();
            Console.WriteLine("Stopped after " + Time.frameCount + " frames.");
            return 0;
        }
    }
}
