// Starts the game in the engine stand-in: in Main, or in the scene named on the command line, then
// plays the commands read from standard input until its end or the game's Quit.
using System;
using UnityEngine;

if (!Session.Begin(args.Length > 0 ? args[0] : "Main")) return 1;
string line;
while (!Host.HasQuit && (line = Console.ReadLine()) != null)
{
    try
    {
        Session.Execute(line);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Host.Print("A command wants its words: " + line.Trim() + " (see the README)");
    }
}
return 0;
