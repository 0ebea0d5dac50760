// Test helper: a new game through the start (example/'s Host), its PlayerPrefs in a file of the test's own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly string _prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

    /// <summary>
    /// The variable is process-wide, so each test points it at its own file before the game starts;
    /// this is why parallel test runs are turned off.
    /// </summary>
    protected Play() { Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", _prefs); Lang.currentLang = "en"; }

    /// <summary>
    /// File.Delete does not throw when the test never saved any prefs.
    /// </summary>
    public void Dispose() { File.Delete(_prefs); }

    // Starts the game at a scene (the phone's start by default), as `dotnet run --project example` does.
    protected void Start(string scene = "LogoOnApplicationStart") { Host.Start(scene); }

    // One command of the start's input; fails the test when the start answers with an error.
    protected string Do(string command)
    {
        string answer = Host.Do(command);
        // The match is case-sensitive and can fall anywhere in the answer, so any answer
        // containing "error" fails the test.
        Assert.DoesNotContain("error", answer);
        return answer;
    }

    protected void Run(params string[] commands) { foreach (var c in commands) Do(c); }

    protected static T Get<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }

    protected static bool Said(string part) { return Engine.Said.Any(l => l.Contains(part)); }

    // The scripts ran without an exception (the stand-in says each one as an [error] line, as Unity's console does).
    protected static void NoErrors() { Assert.DoesNotContain(Engine.Said, l => l.StartsWith("[error]")); }

    protected static string Scene { get { return Application.loadedLevelName; } }
}
