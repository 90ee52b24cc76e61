/*
 * Base class for the screen tests: it routes console output into a per-test log, so clips and
 * reports can be counted, and it finds objects in Screens.objects by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Catches what the run writes (clips played, scores reported) and finds the screen's objects.
/// </summary>
public abstract class ScreenTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter log = new StringWriter();

    protected ScreenTest()
    {
        // Console and time scale are process-wide, so tests run one at a time; a failing test can
        // leave the time scale at 0.
        Console.SetOut(this.log);
        Time.timeScale = 1f;
    }

    public void Dispose()
    {
        Console.SetOut(this.console);
    }

    protected string Log
    {
        get { return this.log.ToString(); }
    }

    protected int Heard(string what)
    {
        // The escaped text is counted literally, as non-overlapping matches.
        return Regex.Matches(this.Log, Regex.Escape(what)).Count;
    }

    protected static GameObject Find(string name)
    {
        return Screens.objects.FirstOrDefault(o => o.name == name);
    }

    protected static T Get<T>(string name) where T : Component
    {
        // Find returns null for a missing name, so this throws instead.
        return (T) ScreenTest.Find(name).GetComponent(typeof(T).Name);
    }

    protected static float X(string name)
    {
        return ScreenTest.Get<Transform>(name).localPosition.x;
    }
}
