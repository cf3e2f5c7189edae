using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the Player's own scenes with its typed commands, as a user would.</summary>
static class Play
{
    static readonly StringWriter errors = new StringWriter();

    /// <summary>A new start of the game: no saved values unless kept, no web host reachable
    /// unless one is given, and the Intro loaded. Statics that outlive a run are set back as a new
    /// process would have them.</summary>
    public static void Start(bool keepSaved = false, string proxy = "http://127.0.0.1:1")
    {
        Engine.Reset();
        Console.SetError(errors);
        errors.GetStringBuilder().Clear();
        if (!keepSaved) Engine.prefsFile = Path.Combine(Path.GetTempPath(), "pinball-tests", Guid.NewGuid() + ".txt");
        Environment.SetEnvironmentVariable("http_proxy", proxy);
        GUISettingss.fasterBall = false;
        GUISettingss.selectionPlayers = 0;
        ShooterScript.hideinstructions = false;
        Scenes.Register();
        Engine.Load("Intro");
    }

    /// <summary>A new start that plays the intro through to the table.</summary>
    public static void Table()
    {
        Start();
        Do("wait 5.2");
        Assert.StartsWith("Game", Engine.scene);
    }

    /// <summary>Runs the commands and returns what the last one printed. No script may fail.</summary>
    public static string Do(params string[] commands)
    {
        string printed = string.Empty;
        foreach (string command in commands) printed = Commands.Run(command);
        Assert.Equal(string.Empty, errors.ToString());
        return printed;
    }

    static string host;

    /// <summary>The web stand-in, started once, serving the lists of a folder that a test may
    /// rewrite: two songs (the list ends in a newline), three scores and the game's own version.</summary>
    public static string Host
    {
        get
        {
            if (host != null) return host;
            Directory.CreateDirectory(HostFolder);
            File.WriteAllText(Path.Combine(HostFolder, "scores.txt"), "Ana 52000\nBruno 31500\nCarla 12000\n");
            File.WriteAllText(Path.Combine(HostFolder, "url.txt"), "http://www.songhost.example/audio/");
            File.WriteAllText(Path.Combine(HostFolder, "songs.txt"), "Night Drive,The Placeholders,8\nDon't Tilt,Silver Ball Band,8\n");
            Version("5.0.0.5");
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            WebServer.Start(port, HostFolder, "YOUR_SECRET_KEY");
            return host = "http://127.0.0.1:" + port;
        }
    }

    static readonly string HostFolder = Path.Combine(Path.GetTempPath(), "pinball-tests", "host-" + Guid.NewGuid());

    public static void Version(string published)
    {
        File.WriteAllText(Path.Combine(HostFolder, "version.txt"), published);
    }

    public static GameObject Find(string name)
    {
        return Engine.Find(name);
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.001f);
        Assert.Equal(expected.y, actual.y, 0.001f);
        Assert.Equal(expected.z, actual.z, 0.001f);
    }
}
