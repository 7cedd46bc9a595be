using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the game through the start's scene table, with its own PlayerPrefs file.
public class Play : IDisposable
{
    public readonly string prefs = Path.GetTempFileName();
    readonly StringWriter output = new StringWriter();
    readonly Runner runner;

    // profile: PlayerPrefs lines to begin with, such as "coin=5000".
    public Play(params string[] profile)
    {
        File.WriteAllLines(prefs, profile);
        runner = new Runner(prefs, output);
    }

    public Play Run(string script)
    {
        runner.Run(script);
        return this;
    }

    // What the game printed: level loads, ads, vibration, quit, exceptions.
    public string Log { get { return output.ToString(); } }

    // What the last GUI pass drew, a line an item.
    public string Shown { get { return string.Join("\n", GUI.drawn); } }

    public string[] Sounds { get { return Engine.PlayingSounds.Where(s => s.volume > 0).Select(s => s.name).ToArray(); } }

    public string Scene { get { return Application.loadedLevelName; } }

    public string Pref(string key)
    {
        return File.ReadAllLines(prefs).Select(l => l.Split('=')).Where(p => p[0] == key).Select(p => p[1]).FirstOrDefault();
    }

    public static T Find<T>(string objectName) where T : Component { return GameObject.Find(objectName).GetComponent<T>(); }

    public void Dispose()
    {
        Assert.DoesNotContain("exception", Log);
        File.Delete(prefs);
    }
}
