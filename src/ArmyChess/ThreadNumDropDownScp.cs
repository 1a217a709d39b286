/*
 * Turns a dropdown selection into a search thread count for the board.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ArmyChess
{
    public class ThreadNumDropDownScp : MonoBehaviour
    {
        ChessBoardScp chessBoardScp;
        // Start is called before the first frame update
        void Start()
        {
            chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
        }

        public void Change(int idx)
        {
            // Indices 0, 1 and 2 map to 1, 2 and 4 threads. Any other index keeps the default, so
            // index 3 sets 1 thread.
            int threadNum = 1;
            switch (idx)
            {
                case 0:
                    threadNum = 1;
                    break;
                case 1:
                    threadNum = 2;
                    break;
                case 2:
                    threadNum = 4;
                    break;
            }
            chessBoardScp.SetThreadNum(threadNum);
        }
    }
}
