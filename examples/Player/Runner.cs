// Plays a script of the player's input through the engine stand-in, one command a line, and
// prints what the game shows. See the README for the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Runner
{
    readonly TextWriter output;
    bool started;
    /// <summary>
    /// The last touch point, in engine coordinates with y pointing up (Touch flips it). Release and
    /// drag reuse it.
    /// </summary>
    Vector2 touchPosition;

    public Runner(string prefsPath, TextWriter output)
    {
        this.output = output;
        Engine.Reset(prefsPath);
        Engine.sceneBuilder = Scenes.Build;
        Engine.log = output.WriteLine;
    }

    public void Run(string script) { Run(script.Split('\n')); }

    public void Run(IEnumerable<string> lines)
    {
        foreach (string line in lines)
        {
            // Text after # is dropped and runs of spaces collapse, so "key Space  # jump" gives
            // key and Space. Blank lines are skipped.
            string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Command(words[0], words.Skip(1).ToArray());
            if (Engine.quit) return;
        }
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    void Command(string command, string[] args)
    {
        // seed and scene skip the implicit splash start below, so a seed given first is in place
        // before any scene loads.
        if (command == "seed")
        {
            UnityEngine.Random.seed = int.Parse(args[0]);
            return;
        }
        if (command == "scene")
        {
            Engine.Start(args[0]);
            started = true;
            return;
        }
        if (!started)
        {
            Engine.Start("SplashScene");
            started = true;
        }
        // tilt, background, foreground and screen run no frame, so their effect shows at the next
        // command that does.
        switch (command)
        {
            case "wait":
                // Seconds become whole frames, rounded to the nearest frame. The loop stops early
                // if the game quits.
                for (int i = (int)Math.Round(Number(args[0]) / Engine.FRAME); i > 0 && !Engine.quit; i--) Engine.Frame();
                break;
            case "key":
                // The key is down for one frame and up the next, so both edges are seen. The name
                // must match a KeyCode member exactly, or Enum.Parse throws.
                KeyCode key = Enum.Parse<KeyCode>(args[0]);
                Input.SetKey(key, true);
                Engine.Frame();
                Input.SetKey(key, false);
                Engine.Frame();
                break;
            case "tap":
                Touch(TouchPhase.Began, args);
                Touch(TouchPhase.Ended, args);
                break;
            case "press":
                Touch(TouchPhase.Began, args);
                break;
            case "release":
                Touch(TouchPhase.Ended, null);
                break;
            case "drag":
                // Vertical only, in y-up units: on a screen 800 high, press 100 500 sets y to 300,
                // and drag 50 sets it to 350, which is 450 from the top.
                touchPosition.y += Number(args[0]);
                Input.SetTouch(TouchPhase.Moved, touchPosition, new Vector2(0, Number(args[0])));
                Engine.Frame();
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(args[0]), 0, 0);
                break;
            case "background":
            case "foreground":
                Engine.ApplicationPause(command == "background");
                break;
            case "screen":
                Screen();
                break;
            default:
                // Nothing catches this, so a mistyped command ends the whole run.
                throw new ArgumentException("Unknown command: " + command);
        }
    }

    // A touch at a screen point with the origin at the top left, for one frame.
    void Touch(TouchPhase phase, string[] args)
    {
        // Script y counts from the top, so it is flipped against Screen.height. Null args, as
        // release passes, keep the previous point.
        if (args != null) touchPosition = new Vector2(Number(args[0]), UnityEngine.Screen.height - Number(args[1]));
        Input.SetTouch(phase, touchPosition, Vector2.zero);
        Engine.Frame();
    }

    void Screen()
    {
        output.WriteLine("screen " + Application.loadedLevelName);
        foreach (GuiItem item in GUI.drawn) output.WriteLine("  " + item);
        foreach (AudioSource sound in Engine.PlayingSounds) output.WriteLine("  sound " + sound.name + " volume " + sound.volume);
    }
}
