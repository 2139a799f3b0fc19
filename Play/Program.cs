using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Play
{
    /// <summary>
    /// The start: builds the scene, then for each stdin line "FRAMES X BUTTON" runs FRAMES frames
    /// of 1/60 s with the mouse at screen pixel X (0 left, 600 right) and the left button up (0) or
    /// down (1), and prints what the screen shows.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Scene.Build();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length != 3
                    || !int.TryParse(words[0], out int frames)
                    || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                    || !(words[2] == "0" || words[2] == "1"))
                {
                    Console.Error.WriteLine($"skipped \"{line}\": not FRAMES X BUTTON");
                    continue;
                }

                for (int i = 0; i < frames; i++)
                {
                    SceneManager.RunFrame(new Vector3(x, 0, 0), words[2] == "1", Scene.FrameTime);
                }

                Console.WriteLine(Scene.Screen());
            }
        }
    }
}
