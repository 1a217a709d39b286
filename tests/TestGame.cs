using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one global player, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the host does: a new device (empty persistent data), the build's scene list, a home scene.</summary>
public static class TestGame
{
    public static void Start(string homeScene, RuntimePlatform platform = RuntimePlatform.Android, int width = 1080, int height = 1920)
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Application.platform = platform;
        Screen.width = width;
        Screen.height = height;
        EnginePlayer.Start(Scenes.SceneList.scenes, homeScene);
        EnginePlayer.Frame();
    }
}
