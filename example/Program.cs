/*
 * Reads the command line as a list of steps, runs each through Screens in order, and after each
 * prints every object still alive with its components.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The host's part: runs the steps given on the command line and prints, after each, one line per
/// object with what a player would see or hear.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: Example (hangar | options | map | mission | gameover TYPE RESULT CUP SCENE | NAME=VALUE | wait=SECONDS | touch | trigger=TAG | MESSAGE)...");
            return;
        }
        for (int i = 0; i < args.Length; i++)
        {
            string step = args[i];
            Console.WriteLine("> " + step);
            if (step == "hangar")
            {
                Screens.Hangar();
            }
            else if (step == "options")
            {
                Screens.Options();
            }
            else if (step == "map")
            {
                Screens.Map();
            }
            else if (step == "mission")
            {
                Screens.Mission();
            }
            else if (step == "gameover")
            {
                // gameover takes the next four words as its arguments; fewer than four left
                // throws, and a cup or scene that is not a whole number throws.
                Screens.Gameover(args[i + 1], args[i + 2], int.Parse(args[i + 3]), int.Parse(args[i + 4]));
                i += 4;
            }
            else if (step.StartsWith("wait="))
            {
                // Invariant culture, so wait=0.5 reads as half a second under any locale.
                Screens.Wait(float.Parse(step.Substring(5), CultureInfo.InvariantCulture));
            }
            else if (step == "touch")
            {
                Screens.Touch();
            }
            else if (step.StartsWith("trigger="))
            {
                Screens.Trigger(step.Substring(8));
            }
            else if (step.Contains('='))
            {
                Screens.Set(step.Substring(0, step.IndexOf('=')), step.Substring(step.IndexOf('=') + 1));
            }
            else
            {
                Screens.Send(step);
            }
            foreach (GameObject gameObject in Screens.objects)
            {
                Console.WriteLine("    " + gameObject);
            }
        }
    }
}
