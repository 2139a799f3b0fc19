// Stand-in for the Unity engine: the clock, the mouse and the console, set by the frame loop.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static bool held;
        internal static bool heldBefore;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button) => button == 0 && held;

        /// <summary>
        /// True only on the frame that the button goes down.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !heldBefore;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
