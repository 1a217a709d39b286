/*
 * Picks the AI's next action by splitting the root actions among worker threads. NextStep orders
 * the actions through the board's divide-and-combine step and deals each distinct action to one
 * thread in turn. Every thread gets its own board copy and a shared deadline. NextStep then joins
 * the threads and keeps the highest-scoring result. The per-thread copies stay in a field so
 * GetPieceActionUsage can report on the last search.
 */
using System.Collections.Generic;
using System.Threading;
using ToolsScp;

namespace AIScp {
    //AI的决策，多线程搜索下一步
    public class AI {

        //搜索时长(秒)
        private const double searchSeconds = 2.0;

        /// <summary>
        /// The shared board; it is used only on the calling thread, while each worker searches its
        /// own copy.
        /// </summary>
        VirtualChessBoard vChessBoard;
        PieceScp.CAMP camp;
        VirtualChessBoard[] vChessBoardThreads;

        public AI(VirtualChessBoard vChessBoard, PieceScp.CAMP camp) {
            this.vChessBoard = vChessBoard;
            this.camp = camp;
            this.vChessBoardThreads = new VirtualChessBoard[0];
        }

        /// <summary>
        /// threadNum must be at least 1, since the dealing step takes the action index modulo it.
        /// </summary>
        public PieceAction NextStep(int threadNum) {
            //对根节点的动作排序
            List<PieceAction> pieceActionListAll = this.vChessBoard.GenPieceAction(this.camp);
            Dictionary<PieceAction.ID2, List<PieceAction>> pieceActionDict = this.vChessBoard.DividePieceAction(pieceActionListAll, this.camp);
            List<PieceAction> pieceActionList = this.vChessBoard.CombinePieceAction(pieceActionDict);
            // DividePieceAction drops DISCARD actions. When nothing else is left the side still
            // has to play one of them.
            if (pieceActionList.Count <= 0) {
                pieceActionList = pieceActionListAll;
            }

            //将动作轮流分给各个线程，同一个动作只分一次(KILL在合并时会出现两次)，因为搜索会改写动作的分数
            List<PieceAction>[] pieceActionLists = new List<PieceAction>[threadNum];
            for (int ii = 0; ii < threadNum; ii++) {
                pieceActionLists[ii] = new List<PieceAction>();
            }
            HashSet<PieceAction> dealt = new HashSet<PieceAction>();
            foreach (PieceAction pieceAction in pieceActionList) {
                if (dealt.Add(pieceAction)) {
                    // dealt.Count - 1 is the index of this distinct action, so with two threads
                    // and actions A, B, A, C, thread 0 gets A and C and thread 1 gets B.
                    pieceActionLists[(dealt.Count - 1) % threadNum].Add(pieceAction);
                }
            }

            //每个线程在自己的棋盘副本上搜索，到同一个时间结束
            System.DateTime endTime = System.DateTime.Now.AddSeconds(searchSeconds);
            PieceAction[] bestSteps = new PieceAction[threadNum];
            Thread[] threads = new Thread[threadNum];
            this.vChessBoardThreads = new VirtualChessBoard[threadNum];
            for (int ii = 0; ii < threadNum; ii++) {
                // idx is a fresh variable on each pass; without it the lambda would see the shared
                // loop variable after it has reached threadNum.
                int idx = ii;
                this.vChessBoardThreads[idx] = this.vChessBoard.Copy();
                threads[idx] = new Thread(() => {
                    bestSteps[idx] = this.vChessBoardThreads[idx].SearchNextStep(this.camp, endTime, pieceActionLists[idx]);
                });
                threads[idx].Start();
            }
            foreach (Thread thread in threads) {
                // Every worker must finish before bestSteps is read.
                thread.Join();
            }

            //取分数最高的动作，没有动作的线程返回的是NONE
            PieceAction bestStep = null;
            foreach (PieceAction pieceAction in bestSteps) {
                if (pieceAction.id == PieceAction.ID.NONE) {
                    continue;
                }
                if (bestStep == null || pieceAction.GetEScore() > bestStep.GetEScore()) {
                    bestStep = pieceAction;
                }
            }
            if (bestStep == null) {
                // Every thread returned NONE, so NONE goes back to the caller.
                return bestSteps[0];
            }

            //翻棋时选取合适的棋子
            if (bestStep.id == PieceAction.ID.ROLL) {
                return this.vChessBoard.SelectPieceRoll(this.camp);
            }
            return bestStep;
        }

        //线程idx搜索的动作总数和使用数
        public Tuple<int, int> GetPieceActionUsage(int idx) {
            // Valid only after a NextStep call and for idx below its threadNum; before that the
            // array is empty.
            VirtualChessBoard vChessBoardThread = this.vChessBoardThreads[idx];
            return new Tuple<int, int>(vChessBoardThread.pieceActionTotal, vChessBoardThread.pieceActionUsage);
        }
    }
}
