/*
 * On Click, it saves the board through the ChessBoard object's ChessBoardScp to a fixed file in
 * the persistent data path. The load button reads the same fileName constant.
 */
using UnityEngine;

namespace ArmyChess
{
    public class TestSaveChessBoardButtonScp : MonoBehaviour
    {
        public const string fileName = "ChessBoardRecord_Test.txt";
        string filePath;
        ChessBoardScp chessBoardScp;
        //存储3D棋局
        void Start()
        {
            filePath = Application.persistentDataPath + "/" + TestSaveChessBoardButtonScp.fileName;
            chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
        }

        public void Click()
        {
            chessBoardScp.Save(filePath);
        }
    }
}
