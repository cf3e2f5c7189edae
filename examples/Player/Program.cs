// Starts the game as the engine's host would: builds the Intro scene, then plays it from the typed
// commands on standard input until quit or the end of the input.
using System;
using UnityEngine;

Scenes.Register();
Engine.Load("Intro");
Console.WriteLine("Pinball: type show, wait SECONDS, press KEY, release KEY, enter OBJECT BALL, click CAPTION, inspect OBJECT or quit.");
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    string output = Commands.Run(line);
    if (output.Length > 0) Console.WriteLine(output);
}
Engine.Quit();
