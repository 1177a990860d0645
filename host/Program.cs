// The host's start: registers the scenes, loads the first one (the first argument, default
// "loading"), then reads commands one a line from standard input until EOF or "quit".
using System;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        Console.Out.Flush();
        Engine.SceneBuilt += Wiring.FillScene;
        Engine.Build(Scenes.Register);
        Engine.LoadScene(args.Length > 0 ? args[0] : "loading");
        for (int i = 0; i < 3; i++) Engine.Step(Engine.FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            if (line == "quit") break;
            Commands.Run(line);
        }
        return 0;
    }
}
