using UnityEngine;

namespace CubeClear
{
    /// <summary>
    /// Sits on "CubeClear": the game mode the home menu stored, and the board under "Board".
    /// </summary>
    public class CubeClearBGScp : MonoBehaviour
    {
        public home.GameStarterScp.GAMEMODE gameMode;

        private CubeClearBoardScp board;

        private void Awake()
        {
            gameMode = (home.GameStarterScp.GAMEMODE)System.Enum.Parse(typeof(home.GameStarterScp.GAMEMODE), PlayerPrefs.GetString("game_mode"));
            board = transform.Find("Board").GetComponent<CubeClearBoardScp>();
        }

        public CubeClearBoardScp GetBoard()
        {
            return board;
        }
    }
}
