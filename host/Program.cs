using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: does the Unity player's part and no more. It hands the engine the scene list,
/// loads the home scene named on the command line on the device the options describe, runs
/// frames and passes typed input to the engine; the log goes to standard output.
/// Usage: Host Junqi|BlockPuzzle [--ios|--android] [--screen 1080x1920] [--data DIR]
/// Input, one line each: click NAME, choose NAME INDEX, tap X Y, drag X1 Y1 X2 Y2,
/// wait SECONDS, show, quit.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || !Scenes.SceneList.scenes.ContainsKey(args[0]))
        {
            Console.Error.WriteLine("usage: Host Junqi|BlockPuzzle [--ios|--android] [--screen WxH] [--data DIR]");
            return 2;
        }
        string homeScene = args[0];
        Application.platform = RuntimePlatform.Android;
        Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game-host", homeScene);
        for (int i = 1; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--ios": Application.platform = RuntimePlatform.IPhonePlayer; break;
                case "--android": Application.platform = RuntimePlatform.Android; break;
                case "--screen":
                    string[] size = args[++i].Split('x');
                    Screen.width = int.Parse(size[0]);
                    Screen.height = int.Parse(size[1]);
                    break;
                case "--data": Application.persistentDataPath = args[++i]; break;
            }
        }

        EnginePlayer.Start(Scenes.SceneList.scenes, homeScene);
        EnginePlayer.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            try
            {
                int sceneLoads = EnginePlayer.SceneLoads;
                if (!Run(w)) break;
                // A scene loaded at the end of the command's last frame starts in the next frame.
                if (EnginePlayer.SceneLoads != sceneLoads) EnginePlayer.Frame();
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + line);
            }
        }
        return 0;
    }

    private static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    private static bool Run(string[] w)
    {
        switch (w[0])
        {
            case "click":
                if (!EnginePlayer.Click(w[1])) Console.WriteLine("no active button or toggle named " + w[1]);
                break;
            case "choose":
                if (!EnginePlayer.Choose(w[1], int.Parse(w[2]))) Console.WriteLine("no active dropdown named " + w[1]);
                break;
            case "tap": EnginePlayer.Tap(F(w[1]), F(w[2])); break;
            case "drag": EnginePlayer.Drag(F(w[1]), F(w[2]), F(w[3]), F(w[4])); break;
            case "wait": EnginePlayer.Wait(F(w[1]), true); break;
            case "show": Console.Write(EnginePlayer.Show()); break;
            case "quit": return false;
            default: Console.WriteLine("? " + string.Join(" ", w)); break;
        }
        return true;
    }
}
