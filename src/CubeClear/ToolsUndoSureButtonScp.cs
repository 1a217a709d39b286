/*
 * Handles the undo confirmation: on click it gets the board from the scene object named CubeClear,
 * then calls BackBoard and after that ToolsRestor(true), in that order.
 */
namespace CubeClear
{
        public class ToolsUndoSureButtonScp : UnityEngine.MonoBehaviour
        {
                public void Click()
                {
                        CubeClearBoardScp cubeClearBoardScp = UnityEngine.GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
                        cubeClearBoardScp.BackBoard();
                        cubeClearBoardScp.ToolsRestor(true);
                }

        }

}
