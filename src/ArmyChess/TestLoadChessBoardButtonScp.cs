/*
 * On Click, it loads the board through the ChessBoard object's ChessBoardScp from a file in the
 * persistent data path. It shares the file name with the save button, so it reads what that button
 * last wrote.
 */
using UnityEngine;

namespace ArmyChess
{
    public class TestLoadChessBoardButtonScp : MonoBehaviour
    {
        string filePath;
        ChessBoardScp chessBoardScp;
        // Start is called before the first frame update

        void Start()
        {
            filePath = Application.persistentDataPath + "/" + TestSaveChessBoardButtonScp.fileName;
            chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
        }
        public void Click()
        {
            chessBoardScp.Load(filePath);
        }
    }
}
