// The start: plays a command script (a file, or standard input) through the game's scenes.
// Usage: Player [--prefs FILE] [SCRIPT]   (PlayerPrefs kept in FILE, default PlayerPrefs.txt)
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        string prefs = "PlayerPrefs.txt", script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
            else script = args[i];
        }
        Runner runner = new Runner(Path.GetFullPath(prefs), Console.Out);
        runner.Run(script == null ? Console.In.ReadToEnd() : File.ReadAllText(script));
        return 0;
    }
}
