// Reads the typed commands of the README, one a line, and plays them into the engine stand-in: it
// presses, touches and waits as a player would, and shows what the scene holds.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Session
{
    /// <summary>
    /// Invariant culture makes number parsing and printed floats use a dot on any machine. Register
    /// must come first, since Host.Begin looks the scene up in the build list; false means the name
    /// is not there.
    /// </summary>
    public static bool Begin(string scene)
    {
        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        return Host.Begin(scene);
    }

    public static void Execute(string line)
    {
        // Runs of spaces count as one, and a blank line does nothing. A missing word throws
        // IndexOutOfRangeException and a bad number FormatException, which Program catches.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = string.Join(" ", words.Skip(1));
        // The first object with that name, or null; click, touch and show then fall through to the
        // unknown-command message.
        GameObject target = words.Length > 1 ? Host.Find(words[1]) : null;
        switch (words[0])
        {
            case "button":
                // Each further word is passed as a float, so button X 0.5 calls a method X(float)
                // with 0.5.
                Button(words[1], words.Skip(2).Select(w => (object)Number(w)).ToArray());
                Host.Frame();
                break;
            case "click" when target != null:
                // Two frames, so scripts see the press before the release.
                Host.Send(target, "OnMouseDown");
                Host.Frame();
                Host.Send(target, "OnMouseUp");
                Host.Frame();
                break;
            case "touch" when target?.GetComponent<GUIElement>() != null:
                // The touch sits at the centre of the element's screen rect and lasts one frame,
                // since Host clears touches after each frame.
                Host.AddTouch(target.GetComponent<GUIElement>().screenRect.center, TouchPhase.Began, default);
                Host.Frame();
                break;
            case "drag":
                // Dragging is a Moved touch at screen centre, (640, 360), with the given delta.
                Host.AddTouch(new Vector2(Scenes.Width / 2, Scenes.Height / 2), TouchPhase.Moved, new Vector2(Number(words[1]), Number(words[2])));
                Host.Frame();
                break;
            case "key":
                Host.ReleaseKey(rest);
                Host.Frame();
                break;
            case "axis":
                // An axis keeps its value until it is set again, and no frame runs.
                Host.SetAxis(words[1], Number(words[2]));
                break;
            case "hit":
                // The newest object with BulletHitEffect, and the first object whose tag is all
                // the words after hit, as in hit Tank-T90.
                var bullet = Host.Objects.LastOrDefault(o => o.GetComponent<BulletHitEffect>() != null);
                var other = Host.Objects.FirstOrDefault(o => o.tag == rest);
                if (bullet == null || other == null) Host.Print($"No bullet, or nothing tagged {rest}");
                else Host.Collide(bullet, other);
                Host.Frame();
                break;
            case "wait":
                // Whole frames of 1/64 s, rounded up: wait 2 runs 128 frames, and wait 0.01 runs
                // one.
                Host.Run(Number(words[1]));
                break;
            case "show" when words.Length == 1:
                foreach (var o in Host.Objects.ToArray()) Show(o);
                break;
            case "show" when target != null:
                Show(target);
                break;
            case "prefs":
                foreach (var pref in Host.Prefs.OrderBy(p => p.Key, StringComparer.Ordinal)) Host.Print($"{pref.Key} = {pref.Value}");
                break;
            default:
                Host.Print("Unknown command or object: " + line.Trim());
                break;
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // A UI button (or slider) calls that public method on the scene's script that has it.
    static void Button(string method, object[] args)
    {
        // Only active objects are searched, and the parameter types must match exactly: all
        // arguments are floats, so a method taking an int is not found.
        var script = Host.Objects.Where(o => o.activeSelf).SelectMany(o => o.Components.OfType<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null,
                args.Select(a => a.GetType()).ToArray(), null) != null);
        if (script == null) Host.Print($"No button {method} in this scene");
        else Host.Call(script, method, args);
    }

    static void Show(GameObject o)
    {
        var line = $"{o.name}: {(o.activeSelf ? "active" : "inactive")}, tag {o.tag}, at {o.transform.position}, turned {o.transform.eulerAngles}";
        if (o.GetComponent<Text>() is Text text) line += $", text \"{text.text}\"";
        if (o.GetComponent<Image>() is Image image) line += $", image {(image.enabled ? "on" : "off")}";
        if (o.GetComponent<GUITexture>() is GUITexture texture) line += $", texture {(texture.enabled ? "on" : "off")} {texture.color}";
        if (o.GetComponent<GUIText>() is GUIText label) line += $", label {label.color}";
        if (o.GetComponent<AudioSource>() is AudioSource sound) line += sound.isPlaying ? ", sound playing" : ", sound stopped";
        if (o.GetComponent<Animation>() is Animation animation) line += $", animation {animation.playing ?? "none"}";
        Host.Print(line);
    }
}
