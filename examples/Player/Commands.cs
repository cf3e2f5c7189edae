// The host's typed commands, one a line: keys, waits, contacts, clicks and typing go to the engine
// stand-in, and show and inspect print what a player would see.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Commands
{
    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        // Split stops at three pieces, so the third keeps the rest of the line with its spaces:
        // "type 2 hello world" gives type, 2 and "hello world".
        string[] words = line.Trim().Split(' ', 3, System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        // Everything after the command word, so a key or caption with spaces stays whole: "click 2
        // Players" gives "2 Players". It is empty when the line holds only the command.
        string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : string.Empty;
        switch (words[0])
        {
            case "press":
                Input.Press(rest);
                break;
            case "release":
                Input.Release(rest);
                break;
            case "wait":
                // Invariant culture reads "0.5" the same on any locale. Engine.Run plays
                // round(seconds / 0.02) frames, so "wait 1" plays 50, and the command returns here
                // because those frames are already played.
                Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                return string.Empty;
            case "enter":
            case "stay":
            case "exit":
                // The trigger is the second word and the ball the third. The ball's Collider is
                // what the trigger script receives, as in a real contact.
                GameObject trigger = Engine.Find(words[1]), ball = words.Length > 2 ? Engine.Find(words[2]) : null;
                if (trigger == null || ball == null) return "no such objects: " + rest;
                string message = words[0] == "enter" ? "OnTriggerEnter" : words[0] == "stay" ? "OnTriggerStay" : "OnTriggerExit";
                Engine.Send(trigger, message, ball.GetComponent<Collider>());
                break;
            case "click":
                GUI.Click(rest);
                break;
            case "type":
                // Text fields are counted from 1 in each OnGUI pass, so "type 1 abc" fills the
                // first field drawn. Without a third word, the field is emptied.
                GUI.Type(int.Parse(words[1]), words.Length > 2 ? words[2] : string.Empty);
                break;
            case "slide":
                // Sliders are counted the same way: on the Settings page "slide 2 0.25" sets the
                // music volume, the second slider drawn. The value is clamped to the slider's
                // range.
                GUI.Slide(int.Parse(words[1]), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "show":
                return Show();
            case "inspect":
                return Inspect(rest);
            default:
                return "unknown command: " + words[0];
        }
        // Commands that change input fall through to one frame so the scripts react to it. Show,
        // inspect, wait and errors return before it and leave game time alone.
        Engine.Frame();
        return string.Empty;
    }

    static string Show()
    {
        List<string> lines = new List<string> { "scene " + Engine.scene };
        lines.AddRange(GUI.drawn);
        foreach (GameObject o in Engine.objects)
        {
            if (!o.active) continue;
            GUIText guiText = o.GetComponent<GUIText>();
            TextMesh textMesh = o.GetComponent<TextMesh>();
            // A GUIText's text wins over a TextMesh's on the same object.
            if (guiText != null || textMesh != null) lines.Add($"text {o.name}: {guiText?.text ?? textMesh.text}");
            if (o.name == "GameOver" || o.name == "Paused" || o.name == "Instructions") lines.Add("banner " + o.name);
        }
        foreach (string sound in Engine.sounds) lines.Add("sound " + sound);
        foreach (string url in Engine.urls) lines.Add("url " + url);
        // Cleared after listing, so each sound or address is reported by one show only.
        Engine.sounds.Clear();
        Engine.urls.Clear();
        return string.Join("\n", lines);
    }

    static string Inspect(string name)
    {
        // Engine.Find also returns inactive objects, so inspect can report them as inactive.
        GameObject o = Engine.Find(name);
        if (o == null) return "no object named " + name;
        string text = $"{name} {(o.active ? "active" : "inactive")} position {o.transform.position} rotation {o.transform.eulerAngles}";
        if (o.rigidbody != null) text += $" velocity {o.rigidbody.velocity} gravity {(o.rigidbody.useGravity ? "on" : "off")}";
        if (o.GetComponent<Light>() != null) text += o.GetComponent<Light>().enabled ? " light on" : " light off";
        return text;
    }
}
