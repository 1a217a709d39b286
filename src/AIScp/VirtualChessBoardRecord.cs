/*
 * Keeps game history in static lists that outlive a scene: one board string per user turn, paired
 * with the action count at that moment, and the full action list. UndoChessBoard pops the newest
 * pair and cuts the action list back to that count. reset must be called when a new game starts.
 */
using System.Collections.Generic;

namespace AIScp {
    //对局的记录，跨场景保存：用户每回合之前的棋盘(悔棋用)与最近的动作(重复判断用)
    public static class VirtualChessBoardRecord {

        private const int pieceActionLen = 12;

        static List<string> chessBoardList = new List<string>();
        //记录棋盘时已有的动作数目，悔棋时去掉之后的动作
        static List<int> pieceActionCntList = new List<int>();
        static List<PieceAction> pieceActionList = new List<PieceAction>();

        //开始新的一局
        public static void reset() {
            chessBoardList.Clear();
            pieceActionCntList.Clear();
            pieceActionList.Clear();
        }

        //用户回合之前的棋盘
        public static void RecordChessBoard(string chessBoardStr) {
            chessBoardList.Add(chessBoardStr);
            pieceActionCntList.Add(pieceActionList.Count);
        }

        //取出用户上一回合之前的棋盘，没有则返回null
        public static string UndoChessBoard() {
            int last = chessBoardList.Count - 1;
            if (last < 0) {
                return null;
            }
            string chessBoardStr = chessBoardList[last];
            int pieceActionCnt = pieceActionCntList[last];
            chessBoardList.RemoveAt(last);
            pieceActionCntList.RemoveAt(last);
            // With 5 actions when the board was recorded and 8 now, RemoveRange(5, 3) leaves the
            // first 5.
            pieceActionList.RemoveRange(pieceActionCnt, pieceActionList.Count - pieceActionCnt);
            return chessBoardStr;
        }

        public static void RecordPieceAction(PieceAction pieceAction) {
            pieceActionList.Add(pieceAction);
        }

        //最近的动作(最多12个，先后顺序)
        public static List<PieceAction> GetPieceActions() {
            // With 20 actions start is 8 and items 8 to 19 come back; with 5, start is 0 and all 5
            // do.
            int start = System.Math.Max(0, pieceActionList.Count - pieceActionLen);
            return pieceActionList.GetRange(start, pieceActionList.Count - start);
        }
    }
}
