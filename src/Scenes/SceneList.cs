using System.Collections.Generic;

namespace Scenes
{
    /// <summary>
    /// The build's scene list: each scene's name and the code that builds its objects, as the
    /// Unity editor's scene files would. The player (host/) hands this list to the engine.
    /// </summary>
    public static class SceneList
    {
        public static readonly Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>
        {
            {"Junqi", HomeScenes.BuildJunqi},
            {"BlockPuzzle", HomeScenes.BuildBlockPuzzle},
            {"ArmyChess", ArmyChessScene.Build},
            {"CubeClear", CubeClearScene.Build},
        };
    }
}
