/*
 * A confirm button for a blueprint refresh: it sets the board's changeBluePrintSuccess flag, then
 * restores the board with true.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;

namespace CubeClear
{
    public class ToolsRefreshSureButton : MonoBehaviour
    {
        public void Click()
        {
            CubeClearBoardScp board = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
            board.changeBluePrintSuccess = true;
            board.ToolsRestor(true);
        }
    }
}
