// The host's part: takes the player's typed commands, runs their frames and prints the screen.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Drives the game one typed command at a time: each command feeds the stubbed Input class,
/// advances the engine with Engine.Step, and then prints what is on screen.
/// </summary>
public class Player
{
    /// <summary>
    /// Objects that the at command moves by one shared offset, so the player's body, weapons, aim
    /// and camera keep their places relative to each other.
    /// </summary>
    static readonly string[] Carried = { "PlayerBody", "sword2", "wand", "wandEffect", "Bow", "arrow", "aim", "Main Camera" };

    readonly TextWriter output;

    /// <summary>Starts the game at the menu; everything it prints goes to output.</summary>
    public Player(TextWriter output)
    {
        // Engine.Out is set before Scenes.Start loads the menu, so anything printed while the
        // level builds already reaches output; Quit is cleared so the Quit property reads false
        // from the start.
        this.output = output;
        Engine.Out = output;
        Engine.Quit = false;
        Scenes.Start();
    }

    public bool Quit { get { return Engine.Quit; } }

    /// <summary>Runs one command's frames, then prints the screen (or the world, for look).</summary>
    public void Run(string command)
    {
        // RemoveEmptyEntries lets words be split by several spaces; a blank line gives no words
        // and returns without stepping a frame or printing.
        string[] word = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return;
        switch (word[0])
        {
            case "key":
                Input.Press(word[1]);
                Engine.Step();
                break;
            case "tap":
                // A tap takes two frames: the touch begins in one and ends in the next, both at
                // the named object's screen point with no movement.
                Vector3 point = PointOf(Name(command));
                Input.Touch(new Touch(point, TouchPhase.Began, new Vector2(0, 0)));
                Engine.Step();
                Input.Touch(new Touch(point, TouchPhase.Ended, new Vector2(0, 0)));
                Engine.Step();
                break;
            case "click":
                Input.Click(PointOf(Name(command)));
                Engine.Step();
                break;
            case "drag":
                // For drag 100 200 30 0 the touch begins at (100, 200), moves to (130, 200) with
                // delta (30, 0) and ends there, one frame each.
                Vector2 start = new Vector2(Number(word[1]), Number(word[2]));
                Vector2 move = new Vector2(Number(word[3]), Number(word[4]));
                Input.Touch(new Touch(start, TouchPhase.Began, new Vector2(0, 0)));
                Engine.Step();
                Input.Touch(new Touch(start + move, TouchPhase.Moved, move));
                Engine.Step();
                Input.Touch(new Touch(start + move, TouchPhase.Ended, new Vector2(0, 0)));
                Engine.Step();
                break;
            case "pinch":
                Vector2 centre = new Vector2(Number(word[1]), Number(word[2]));
                // For pinch 400 240 60 the fingers begin at (380, 240) and (420, 240) and move to
                // (350, 240) and (450, 240), so their distance grows from 40 to 100; a negative
                // third number brings them together.
                Vector2 apart = new Vector2(20, 0), spread = new Vector2(Number(word[3]) / 2, 0);
                Input.Touch(new Touch(centre - apart, TouchPhase.Began, new Vector2(0, 0)), new Touch(centre + apart, TouchPhase.Began, new Vector2(0, 0)));
                Engine.Step();
                Input.Touch(new Touch(centre - apart - spread, TouchPhase.Moved, new Vector2(0, 0) - spread), new Touch(centre + apart + spread, TouchPhase.Moved, spread));
                Engine.Step();
                break;
            case "at":
                // The offset takes PlayerBody to the given point: with the body at (-100, 0,
                // -100), at -90 0 -100 gives (10, 0, 0) and every carried object moves 10 along x.
                Vector3 offset = new Vector3(Number(word[1]), Number(word[2]), Number(word[3])) - GameObject.Find("PlayerBody").transform.position;
                foreach (GameObject go in Engine.Scene) if (Array.IndexOf(Carried, go.name) >= 0) go.transform.position += offset;
                Engine.Step();
                break;
            case "wait":
                // Seconds become whole frames by rounding, so a wait under half a frame time runs
                // none; the loop stops early once the game quits.
                for (int frames = (int)Math.Round(Number(word[1]) / Engine.FrameTime); frames > 0 && !Engine.Quit; frames--) Engine.Step();
                break;
            case "look":
                Look();
                return;
            default:
                output.WriteLine("unknown command: " + word[0]);
                return;
        }
        Show();
    }

    /// <summary>The rest of the line after the command's word, so that names may hold spaces.</summary>
    static string Name(string command)
    {
        // The rest after the first space of the trimmed line, trimmed again: tap  Mega Button
        // gives Mega Button. With no space, IndexOf gives -1 and the whole word comes back, so tap
        // alone looks for an object named tap.
        return command.Trim().Substring(command.Trim().IndexOf(' ') + 1).Trim();
    }

    static float Number(string word)
    {
        // InvariantCulture makes 0.5 parse the same in any locale; text that is not a number
        // throws FormatException, which Program catches.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>The screen point of a GUI element, or of a world object as the camera that shows sees it.</summary>
    static Vector3 PointOf(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) throw new ArgumentException("nothing named " + name);
        if (go.guiTexture != null)
        {
            Rect r = go.guiTexture.ScreenRect;
            // The centre of the element's screen rectangle: a rect at (400, 200) of 64 by 64 gives
            // (432, 232).
            return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        }
        if (go.guiText != null) return new Vector3(go.transform.position.x * Screen.width, go.transform.position.y * Screen.height, 0);
        Camera tactics = GameObject.Find("Tactic camera") != null ? GameObject.Find("Tactic camera").GetComponent<Camera>() : null;
        // The tactics camera is used only while it exists and is enabled, so taps on world objects
        // land where the active view shows them.
        Camera camera = tactics != null && tactics.enabled ? tactics : Camera.main;
        Vector3 view = camera.WorldToViewportPoint(go.transform.position);
        return new Vector3(view.x * Screen.width, view.y * Screen.height, 0);
    }

    /// <summary>Each enabled GUIText, each shown GUITexture, and what OnGUI drew in the last frame.</summary>
    void Show()
    {
        output.WriteLine("-- screen --");
        foreach (GameObject go in Engine.Scene)
        {
            if (!go.activeInHierarchy) continue;
            GUIText text = go.guiText;
            if (text != null && text.enabled)
            {
                string colour = text.color.Equals(Color.white) ? "" : "  [" + text.color + "]";
                output.WriteLine(go.name + ": " + text.text.Replace("\n", " ") + colour);
            }
            GUITexture element = go.guiTexture;
            if (element != null && element.enabled)
            {
                string tint = element.color.Equals(new Color(0.5f, 0.5f, 0.5f, 0.5f)) ? "" : "  [" + element.color + "]";
                output.WriteLine("[" + go.name + "] " + (element.texture != null ? element.texture.name : "") + tint);
            }
        }
        foreach (string drawn in GUI.Drawn) output.WriteLine("gui: " + drawn);
    }

    /// <summary>The world objects that have a renderer or a light, with their positions and whether each is shown.</summary>
    void Look()
    {
        output.WriteLine("-- world --");
        foreach (GameObject go in Engine.Scene)
        {
            Renderer renderer = go.renderer;
            Light light = go.GetComponent<Light>();
            if (renderer == null && light == null) continue;
            // An object with both a renderer and a light counts as shown by its renderer alone.
            bool shown = go.activeInHierarchy && (renderer != null ? renderer.enabled : light.enabled);
            output.WriteLine(go.name + " at " + go.transform.position + (shown ? " shown" : " hidden"));
        }
    }
}
