/*
 * Keeps an off-screen 12×5 copy of the board that the AI can change and undo quickly, along with
 * running material and square-position scores for each side. Every change goes through NonePiece,
 * RollPiece, MovePiece or ChangePiece. Each first pushes the four current scores onto their stacks
 * and then pushes one or two PieceAction steps, so BackPice can pop them in reverse; each such
 * change must be paired with exactly one BackPice. The search methods (PVS, SearchBestStep,
 * SearchBestStepTree, SearchNextStep, SearchAttackStep) play candidate actions on this shared
 * board, recurse, and undo before trying the next one. Candidates come from the route finders and
 * generators, EvaluateSituation, EvaluatePieceAction and EvaluatePieceAdvantage turn positions and
 * actions into numbers, and ToString and the string constructor write and read the same
 * '|'-separated text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ToolsScp;

namespace AIScp {
    /// <summary>
    /// One mutable position shared by every search call made on it: searches play actions in place
    /// and rely on BackPice to restore it, so interleaving two searches on one instance would mix
    /// their undo stacks, and Copy gives a separate board to explore without disturbing this one.
    /// </summary>
    public class VirtualChessBoard {

        /// <summary>
        /// Board size is rows 0 to 11 and columns 0 to 4; every array and loop here uses these
        /// bounds, and SelectPieceRoll treats rows 0 and 11 as the end rows.
        /// </summary>
        public const int rowNum = 12;
        public const int colNum = 5;
        /// <summary>
        /// Position bonus per square, read as encampmentScore[row, col]; the rows mirror each other
        /// top to bottom, so both halves score alike. GetEncampmentScore adds the ZHADAN bonus on
        /// top, and EvaluatePieceAction reads cells [2,1] and [0,1] directly as its OCCUPY values 4
        /// and 3.
        /// </summary>
        public static float[,] encampmentScore = new float[rowNum, colNum] {
            { 0     , 3 ,  0    , 3     , 0 },
            { 0.2f  , 0 ,  0    , 0     , 0.2f },
            { 0     , 4 ,  0.1f , 4     , 0 },
            { 0.1f  , 0.1f , 2.5f , 0.1f, 0.1f },
            { 0     , 4 ,  0.1f , 4     , 0 },
            { 0.2f  , 0 ,  0.2f , 0     , 0.2f },
            { 0.2f  , 0 ,  0.2f , 0     , 0.2f },
            { 0     , 4 ,  0.1f , 4     , 0 },
            { 0.1f  , 0.1f , 2.5f , 0.1f, 0.1f },
            { 0     , 4 ,  0.1f , 4     , 0 },
            { 0.2f  , 0 ,  0    , 0     , 0.2f },
            { 0     , 3 ,  0    , 3     , 0 },
        };

        /// <summary>
        /// Which camp counts as the human player and which as the AI; score updates compare a
        /// piece's camp against these two, and a piece belonging to neither camp changes no score.
        /// </summary>
        public PieceScp.CAMP campPlayer;
        public PieceScp.CAMP campAI;

        /// <summary>
        /// Counters copied from the scene board in Create and carried through ToString and the
        /// string constructor; nothing else in this class reads or changes them.
        /// </summary>
        public int bianshengCntRed;
        public int bianshengCntBlue;
        public int rangziCntRed;
        public int rangziCntBlue;
        public int undoCntPlayer;

        /// <summary>
        /// Board cells indexed [row, col], with null meaning empty. Each piece's rowCol is expected
        /// to match its cell, since moves update both and the route finders and score rebuilds read
        /// positions from rowCol.
        /// </summary>
        public VirtualPiece[,] pieces;
        /// <summary>
        /// Undo history popped by BackPice. A move always pushes two entries (NONE or REMOVE
        /// followed by MOVE, or two REMOVEs for mutual destruction) while every other change pushes
        /// one, so this stack can be deeper than the score stacks.
        /// </summary>
        public Stack<PieceAction> stepStack;
        /// <summary>
        /// Snapshots of the four running scores, pushed once per change before the board is touched
        /// and popped together by BackPice, which restores scores by value instead of recomputing
        /// them.
        /// </summary>
        public Stack<float> scorePiecePlayerStack;
        public Stack<float> scorePieceAIStack;
        public Stack<float> scoreEncampPlayerStack;
        public Stack<float> scoreEncampAIStack;
        /// <summary>
        /// How many pieces of each role a camp owns in total, on board or not. It starts at the
        /// standard set and changes only through ChangePiece and its undo; GetStatistic and
        /// GetPieceBaseScore rely on it.
        /// </summary>
        public Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> pieceTotleNum;
        /// <summary>
        /// How many of each role are on the board now, per camp. It starts at zero and every board
        /// builder increments it per placed piece, so it must stay in step with pieces;
        /// CalPieceScore reads it to price ZHADAN and GONGBING.
        /// </summary>
        public Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> pieceNum;

        //棋子的分数
        public float piecePlayerScore;
        /// <summary>
        /// Sum of CalPieceScore over every on-board piece of campAI, face-up or not, kept current
        /// by captures and rebuilt by InitPieceScore.
        /// </summary>
        public float pieceAIScore;

        //仙椅的分数
        private const int pieceActionQueueLen = 12;
        /// <summary>
        /// Encoded strings of the latest recorded actions, oldest first; GetPieceActionCount counts
        /// exact string matches in it to detect repeats.
        /// </summary>
        public Queue<string> pieceActionQueue;
        /// <summary>
        /// Sum of GetEncampmentScore over face-up pieces of the player's camp; face-down pieces add
        /// nothing until RollPiece turns them.
        /// </summary>
        public float encampmentPlayerScore;
        public float encampmentAIScore;

        /// <summary>
        /// Root statistics of the last SearchBestStep or SearchBestStepTree call: how many actions
        /// were generated at depth zero and how many were tried before a cutoff or the deadline
        /// ended the loop.
        /// </summary>
        public int pieceActionTotal;
        public int pieceActionUsage;

        /// <summary>
        /// Builds an empty board with every live count and score at zero; callers then fill it
        /// through SetPiece and pieceNum and call InitPieceScore and InitEncampmentScore, as Create
        /// and Copy do.
        /// </summary>
        public VirtualChessBoard() {
            this.pieces = new VirtualPiece[rowNum, colNum];
            this.stepStack = new Stack<PieceAction>();
            this.scorePiecePlayerStack = new Stack<float>();
            this.scorePieceAIStack = new Stack<float>();
            this.scoreEncampPlayerStack = new Stack<float>();
            this.scoreEncampAIStack = new Stack<float>();
            // Standard per-camp total of each role; both camps start from the same table.
            this.pieceTotleNum = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> {
                { PieceScp.CAMP.RED , new Dictionary<PieceScp.ROLE, int> {
                    { PieceScp.ROLE.JUNQI, 1 },
                    { PieceScp.ROLE.SILING, 1 },
                    { PieceScp.ROLE.JUNZHANG, 1 },
                    { PieceScp.ROLE.SIZHANG, 2 },
                    { PieceScp.ROLE.LVZHANG, 2 },
                    { PieceScp.ROLE.TUANZHANG, 2 },
                    { PieceScp.ROLE.YINZHANG, 2 },
                    { PieceScp.ROLE.LIANZHANG, 3 },
                    { PieceScp.ROLE.PAIZHANG, 3 },
                    { PieceScp.ROLE.GONGBING, 3 },
                    { PieceScp.ROLE.DILEI, 3 },
                    { PieceScp.ROLE.ZHADAN, 2 },
                } },
                { PieceScp.CAMP.BLUE , new Dictionary<PieceScp.ROLE, int> {
                    { PieceScp.ROLE.JUNQI, 1 },
                    { PieceScp.ROLE.SILING, 1 },
                    { PieceScp.ROLE.JUNZHANG, 1 },
                    { PieceScp.ROLE.SIZHANG, 2 },
                    { PieceScp.ROLE.LVZHANG, 2 },
                    { PieceScp.ROLE.TUANZHANG, 2 },
                    { PieceScp.ROLE.YINZHANG, 2 },
                    { PieceScp.ROLE.LIANZHANG, 3 },
                    { PieceScp.ROLE.PAIZHANG, 3 },
                    { PieceScp.ROLE.GONGBING, 3 },
                    { PieceScp.ROLE.DILEI, 3 },
                    { PieceScp.ROLE.ZHADAN, 2 },
                } }
            };
            // Live counts start at zero because the builders count pieces as they place them.
            this.pieceNum = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> {
                { PieceScp.CAMP.RED , new Dictionary<PieceScp.ROLE, int> {
                    { PieceScp.ROLE.JUNQI, 0 },
                    { PieceScp.ROLE.SILING, 0 },
                    { PieceScp.ROLE.JUNZHANG, 0 },
                    { PieceScp.ROLE.SIZHANG, 0 },
                    { PieceScp.ROLE.LVZHANG, 0 },
                    { PieceScp.ROLE.TUANZHANG, 0 },
                    { PieceScp.ROLE.YINZHANG, 0 },
                    { PieceScp.ROLE.LIANZHANG, 0 },
                    { PieceScp.ROLE.PAIZHANG, 0 },
                    { PieceScp.ROLE.GONGBING, 0 },
                    { PieceScp.ROLE.DILEI, 0 },
                    { PieceScp.ROLE.ZHADAN, 0 },
                } },
                { PieceScp.CAMP.BLUE , new Dictionary<PieceScp.ROLE, int> {
                    { PieceScp.ROLE.JUNQI, 0 },
                    { PieceScp.ROLE.SILING, 0 },
                    { PieceScp.ROLE.JUNZHANG, 0 },
                    { PieceScp.ROLE.SIZHANG, 0 },
                    { PieceScp.ROLE.LVZHANG, 0 },
                    { PieceScp.ROLE.TUANZHANG, 0 },
                    { PieceScp.ROLE.YINZHANG, 0 },
                    { PieceScp.ROLE.LIANZHANG, 0 },
                    { PieceScp.ROLE.PAIZHANG, 0 },
                    { PieceScp.ROLE.GONGBING, 0 },
                    { PieceScp.ROLE.DILEI, 0 },
                    { PieceScp.ROLE.ZHADAN, 0 },
                } }
            };
            // The argument is only an initial capacity; the twelve-entry limit is enforced in
            // RecordPieceAction.
            this.pieceActionQueue = new Queue<string>(pieceActionQueueLen);

            return;
        }

        //通过字符串来初始化虚拟棋盘
        public VirtualChessBoard(string chessBoardStr) {
            // Parses the text produced by ToString. The undo stacks, action queue and
            // pieceTotleNum are not part of that text, so the rebuilt board has an empty history
            // and the standard totals.
            this.pieces = new VirtualPiece[rowNum, colNum];
            this.stepStack = new Stack<PieceAction>();
            this.scorePiecePlayerStack = new Stack<float>();
            this.scorePieceAIStack = new Stack<float>();
            this.scoreEncampPlayerStack = new Stack<float>();
            this.scoreEncampAIStack = new Stack<float>();
            this.pieceTotleNum = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> {
                { PieceScp.CAMP.RED , new Dictionary<PieceScp.ROLE, int> {
                    { PieceScp.ROLE.JUNQI, 1 },
                    { PieceScp.ROLE.SILING, 1 },
                    { PieceScp.ROLE.JUNZHANG, 1 },
                    { PieceScp.ROLE.SIZHANG, 2 },
                    { PieceScp.ROLE.LVZHANG, 2 },
                    { PieceScp.ROLE.TUANZHANG, 2 },
                    { PieceScp.ROLE.YINZHANG, 2 },
                    { PieceScp.ROLE.LIANZHANG, 3 },
                    { PieceScp.ROLE.PAIZHANG, 3 },
                    { PieceScp.ROLE.GONGBING, 3 },
                    { PieceScp.ROLE.DILEI, 3 },
                    { PieceScp.ROLE.ZHADAN, 2 },
                } },
                { PieceScp.CAMP.BLUE , new Dictionary<PieceScp.ROLE, int> {
                    { PieceScp.ROLE.JUNQI, 1 },
                    { PieceScp.ROLE.SILING, 1 },
                    { PieceScp.ROLE.JUNZHANG, 1 },
                    { PieceScp.ROLE.SIZHANG, 2 },
                    { PieceScp.ROLE.LVZHANG, 2 },
                    { PieceScp.ROLE.TUANZHANG, 2 },
                    { PieceScp.ROLE.YINZHANG, 2 },
                    { PieceScp.ROLE.LIANZHANG, 3 },
                    { PieceScp.ROLE.PAIZHANG, 3 },
                    { PieceScp.ROLE.GONGBING, 3 },
                    { PieceScp.ROLE.DILEI, 3 },
                    { PieceScp.ROLE.ZHADAN, 2 },
                } }
            };
            this.pieceNum = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, int>> {
                { PieceScp.CAMP.RED , new Dictionary<PieceScp.ROLE, int> {
                    { PieceScp.ROLE.JUNQI, 0 },
                    { PieceScp.ROLE.SILING, 0 },
                    { PieceScp.ROLE.JUNZHANG, 0 },
                    { PieceScp.ROLE.SIZHANG, 0 },
                    { PieceScp.ROLE.LVZHANG, 0 },
                    { PieceScp.ROLE.TUANZHANG, 0 },
                    { PieceScp.ROLE.YINZHANG, 0 },
                    { PieceScp.ROLE.LIANZHANG, 0 },
                    { PieceScp.ROLE.PAIZHANG, 0 },
                    { PieceScp.ROLE.GONGBING, 0 },
                    { PieceScp.ROLE.DILEI, 0 },
                    { PieceScp.ROLE.ZHADAN, 0 },
                } },
                { PieceScp.CAMP.BLUE , new Dictionary<PieceScp.ROLE, int> {
                    { PieceScp.ROLE.JUNQI, 0 },
                    { PieceScp.ROLE.SILING, 0 },
                    { PieceScp.ROLE.JUNZHANG, 0 },
                    { PieceScp.ROLE.SIZHANG, 0 },
                    { PieceScp.ROLE.LVZHANG, 0 },
                    { PieceScp.ROLE.TUANZHANG, 0 },
                    { PieceScp.ROLE.YINZHANG, 0 },
                    { PieceScp.ROLE.LIANZHANG, 0 },
                    { PieceScp.ROLE.PAIZHANG, 0 },
                    { PieceScp.ROLE.GONGBING, 0 },
                    { PieceScp.ROLE.DILEI, 0 },
                    { PieceScp.ROLE.ZHADAN, 0 },
                } }
            };
            this.pieceActionQueue = new Queue<string>(pieceActionQueueLen);

            //开始解析
            //$"{pieceData}|{campPlayer}|{campAI}|{bianshengCntRed}|{bianshengCntBlue}|{rangziCntRed}|{rangziCntBlue}|{undoCntPlayer}";
            string[] chessBoardInfo = chessBoardStr.Split('|');
            // Fields are positional: piece list, player camp, AI camp, then the five counters.
            // Fewer than eight fields throws IndexOutOfRangeException, and a camp name that is not
            // a CAMP member or a counter that is not an integer throws from Enum.Parse or
            // int.Parse.
            string pieceData = chessBoardInfo[0];
            string campPlayerStr = chessBoardInfo[1];
            string campAIStr = chessBoardInfo[2];
            string bianshengCntRedStr = chessBoardInfo[3];
            string bianshengCntBlueStr = chessBoardInfo[4];
            string rangziCntRedStr = chessBoardInfo[5];
            string rangziCntBlueStr = chessBoardInfo[6];
            string undoCntPlayerStr = chessBoardInfo[7];

            this.campPlayer = (PieceScp.CAMP)System.Enum.Parse(typeof(PieceScp.CAMP), campPlayerStr);
            this.campAI = (PieceScp.CAMP)System.Enum.Parse(typeof(PieceScp.CAMP), campAIStr);
            this.bianshengCntRed = int.Parse(bianshengCntRedStr);
            this.bianshengCntBlue = int.Parse(bianshengCntBlueStr);
            this.rangziCntRed = int.Parse(rangziCntRedStr);
            this.rangziCntBlue = int.Parse(rangziCntBlueStr);
            this.undoCntPlayer = int.Parse(undoCntPlayerStr);
            // Clears every cell before placing the parsed pieces, so squares absent from the piece
            // list stay empty.
            for (int ii = 0; ii < rowNum; ii++) {
                for (int jj = 0; jj < colNum; jj++) {
                    this.pieces[ii, jj] = null;
                }
            }

            //解析pieceData
            string[] pieceDataItems = pieceData.Split(';');
            // Each ';'-separated item is one piece whose own rowCol picks the cell; a later item
            // with the same position overwrites that cell while still adding to pieceNum.
            foreach (string rowColCampRoleStatus in pieceDataItems) {
                VirtualPiece virtualPiece1 = new VirtualPiece(rowColCampRoleStatus);
                int row1 = (int)virtualPiece1.rowCol.x;
                int col1 = (int)virtualPiece1.rowCol.y;
                this.pieces[row1, col1] = virtualPiece1;
                this.pieceNum[virtualPiece1.camp][virtualPiece1.role] += 1;
            }

            //计算棋子得分信息
            this.InitPieceScore();
            // Scores are built only after every piece is placed, because CalPieceScore prices
            // ZHADAN and GONGBING from the finished pieceNum.
            this.InitEncampmentScore();

            return;
        }

        //初始化棋子信息
        public void InitPieceScore() {
            // Rebuilds both material totals from scratch by adding CalPieceScore for every
            // on-board piece, face-up or face-down. ZHADAN and GONGBING are priced by their
            // current count, so two ZHADAN each add the same averaged price and the pair
            // contributes twice that average.
            this.piecePlayerScore = 0.0f;
            this.pieceAIScore = 0.0f;
            foreach (VirtualPiece piece in this.PieceIter()) {
                PieceScp.CAMP camp = piece.camp;
                PieceScp.ROLE role = piece.role;
                float score = this.CalPieceScore(camp, role);
                if (camp == this.campPlayer) {
                    this.piecePlayerScore += score;
                } else if (camp == this.campAI) {
                    this.pieceAIScore += score;
                }
            }
            return;
        }

        //初始化仙椅分数
        public void InitEncampmentScore() {
            // Rebuilds both position totals from scratch; only face-up pieces count, each adding
            // GetEncampmentScore for its own square and role.
            this.encampmentPlayerScore = 0.0f;
            this.encampmentAIScore = 0.0f;
            foreach (VirtualPiece piece in this.PieceIter(PieceScp.STATUS.FRONT)) {
                //根据棋子位置获取仙椅分数
                int row = (int)piece.rowCol.x;
                int col = (int)piece.rowCol.y;
                PieceScp.CAMP camp = piece.camp;
                PieceScp.ROLE role = piece.role;
                float score = this.GetEncampmentScore(row, col, role);

                //添加该阵地得分
                if (camp == this.campPlayer) {
                    this.encampmentPlayerScore += score;
                } else if (camp == this.campAI) {
                    this.encampmentAIScore += score;
                }
            }
            return;
        }

        /// <summary>
        /// Looks up a role total for a camp; a role missing from that camp's table throws
        /// KeyNotFoundException.
        /// </summary>
        public int GetPieceTotleNum(PieceScp.CAMP camp, PieceScp.ROLE role) {
            return this.pieceTotleNum[camp][role];
        }

        /// <summary>
        /// Counts face-down pieces of both camps by walking the whole board.
        /// </summary>
        public int GetPieceBackNum() {
            int num = 0;
            foreach (VirtualPiece piece in this.PieceIter(PieceScp.STATUS.BACK)) { 
                num += 1;
            }
            return num;
        }

        /// <summary>
        /// Returns the table value for the square, raised by ten percent when a ZHADAN stands on an
        /// XINGYIN or XIEZUO square; a square worth 4 gives 4.4 for a ZHADAN there and 4 for any
        /// other role. Row and column must lie on the board.
        /// </summary>
        public float GetEncampmentScore(int row, int col, PieceScp.ROLE role) {
            float score = encampmentScore[row, col];
            ChessBoardScp.ENCAMPMENT encampment = ChessBoardScp.GetEncampment(row, col);

            //是炸弹并且处于星官斜座，加成
            if (role == PieceScp.ROLE.ZHADAN) {
                if (encampment == ChessBoardScp.ENCAMPMENT.XINGYIN
                    || encampment == ChessBoardScp.ENCAMPMENT.XIEZUO) {
                    score *= 1.1f;
                }
            }

            return score;
        }

        //计算(单个)棋子的分数
        public float CalPieceScore(PieceScp.CAMP camp, PieceScp.ROLE role) {
            // Price of one piece of the role for that camp. ZHADAN and GONGBING are priced by how
            // many the camp still has on board, capped at 2 and 3, as the average of baseScore at
            // consecutive ROLE values from 6 or 9, each plus 0.1. Two ZHADAN left give
            // (baseScore[6] + 0.1 + baseScore[7] + 0.1) / 2, one gives baseScore[6] + 0.1, none
            // gives 0. Every other role uses its fixed baseScore.
            float score;

            //主要针对炸弹、工兵的报偿计算
            if (role == PieceScp.ROLE.ZHADAN || role == PieceScp.ROLE.GONGBING) {
                score = 0f;
                int num = this.GetPieceNum(camp, role);
                switch (role) {
                    case PieceScp.ROLE.ZHADAN:
                        num = Mathf.Min(num, 2);
                        break;
                    case PieceScp.ROLE.GONGBING:
                        num = Mathf.Min(num, 3);
                        break;
                    case PieceScp.ROLE.DILEI:
                        num = Mathf.Min(num, 3);
                        break;
                    default:
                        break;
                }

                // Guards the division below; with none of the role left the price stays 0.
                if (num > 0) {
                    int start = (int)role;
                    switch (role) {
                        case PieceScp.ROLE.ZHADAN:
                            start = 6;
                            break;
                        case PieceScp.ROLE.GONGBING:
                            start = 9;
                            break;
                        default:
                            break;
                    }
                    for (int ii = 0; ii < num; ii++) {
                        // The ROLE enum is indexed as a number, so baseScore must hold an entry
                        // for each value from start to start + num - 1.
                        score += VirtualPiece.baseScore[(PieceScp.ROLE)(start + ii)] + 0.1f;
                    }
                    score /= num;
                }

            //其余棋子均为固定值
            } else {
                score = VirtualPiece.baseScore[role];
            }

            return score;
        }

        //记录棋子操作
        public void RecordPieceAction(PieceAction pieceAction) {
            //记录对棋盘的操作
            string actionStr = pieceAction.Encode();
            // Stores the action's encoded text; equal actions encode to equal strings, which is
            // what GetPieceActionCount compares.
            pieceActionQueue.Enqueue(actionStr);

            //超出长度，则取出最先操作，确保存储空间不变
            if (pieceActionQueue.Count > pieceActionQueueLen) {
                pieceActionQueue.Dequeue();
            }
            return;
        }

        //获取当前棋盘操作的执行次数  
        public int GetPieceActionCount(PieceAction pieceAction) {
            // Counts how often the action's encoded form appears among the last twelve recorded
            // actions; EvaluatePieceAction treats a count of 2 as ordinary and 3 or more as
            // DISCARD.
            string actionStr = pieceAction.Encode();
            int count = 0;
            foreach (string item in this.pieceActionQueue) {
                if (item.Equals(actionStr)) {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Swaps in a fresh empty queue, so repeat detection starts over.
        /// </summary>
        public void ClearPieceActionQueue() {
            this.pieceActionQueue = new Queue<string>(pieceActionQueueLen);
        }

        //创建某个棋盘的完全副本
        public static VirtualChessBoard Create(ChessBoardScp chessBoard) {
            // Builds a board from the scene board: each occupied cell's PieceScp becomes a
            // VirtualPiece and is counted, and empty cells stay null. Totals keep the standard
            // table, the action queue and undo history start empty, and scores are computed only
            // once every piece is placed.
            VirtualChessBoard virtualChessBoard = new VirtualChessBoard();
            virtualChessBoard.campPlayer = chessBoard.campPlayer;
            virtualChessBoard.campAI = chessBoard.campAI;
            for (int ii = 0; ii < rowNum; ii++) {
                for (int jj = 0; jj < colNum; jj++) {
                    Transform pieceTransform = chessBoard.GetPiece(ii, jj);
                    if (pieceTransform == null) {
                        virtualChessBoard.SetPiece(null, ii, jj);
                        continue;
                    }
                    PieceScp piece = pieceTransform.GetComponent<PieceScp>();
                    VirtualPiece virtualPiece = VirtualPiece.Create(piece);
                    virtualChessBoard.SetPiece(virtualPiece, ii, jj);
                    PieceScp.CAMP camp = virtualPiece.camp;
                    PieceScp.ROLE role = virtualPiece.role;
                    virtualChessBoard.pieceNum[camp][role] += 1;
                }
            }

            //计算棋子得分信息
            virtualChessBoard.InitPieceScore();
            virtualChessBoard.InitEncampmentScore();

            //计算变身和让子的信息
            virtualChessBoard.bianshengCntRed = chessBoard.bianshengCntRed;
            virtualChessBoard.bianshengCntBlue = chessBoard.bianshengCntBlue;
            virtualChessBoard.rangziCntRed = chessBoard.rangziCntRed;
            virtualChessBoard.rangziCntBlue = chessBoard.rangziCntBlue;
            virtualChessBoard.undoCntPlayer = chessBoard.undoCntPlayer;
            return virtualChessBoard;
        }

        /// <summary>
        /// Makes an independent board: each piece is duplicated through VirtualPiece.Copy, live
        /// counts are rebuilt from the duplicates, totals and the action queue are copied, and
        /// scores are recomputed. The undo stacks start empty, so BackPice on the copy cannot reach
        /// this board's history, and the five counters such as bianshengCntRed keep their default
        /// of zero.
        /// </summary>
        public VirtualChessBoard Copy() {
            VirtualChessBoard virtualChessBoard = new VirtualChessBoard();
            virtualChessBoard.campPlayer = this.campPlayer;
            virtualChessBoard.campAI = this.campAI;
            for (int ii = 0; ii < rowNum; ii++) {
                for (int jj = 0; jj < colNum; jj++) {
                    VirtualPiece virtualPiece = this.pieces[ii, jj];
                    if (virtualPiece != null) {
                        virtualChessBoard.SetPiece(virtualPiece.Copy(), ii, jj);
                        PieceScp.CAMP camp = virtualPiece.camp;
                        PieceScp.ROLE role = virtualPiece.role;
                        virtualChessBoard.pieceNum[camp][role] += 1;
                    } else {
                        virtualChessBoard.SetPiece(null, ii, jj);
                    }
                }
            }

            //复制总数信息
            foreach (var pieceTotleKeyVal in this.pieceTotleNum) {
                // Totals are written entry by entry into the copy's own dictionaries, so a later
                // ChangePiece on either board leaves the other's totals alone.
                var camp = pieceTotleKeyVal.Key;
                var tupleKeyVal = pieceTotleKeyVal.Value;
                foreach (var tupleKeyVal1 in tupleKeyVal) {
                    var role = tupleKeyVal1.Key;
                    var num = tupleKeyVal1.Value;
                    virtualChessBoard.pieceTotleNum[camp][role] = num;
                }
            }

            //复制棋子操作队列
            foreach (var action in this.pieceActionQueue) {
                virtualChessBoard.pieceActionQueue.Enqueue(action);
            }

            //计算棋子得分信息
            virtualChessBoard.InitPieceScore();
            virtualChessBoard.InitEncampmentScore();

            return virtualChessBoard;
        }

        /// <summary>
        /// Lazily yields every non-null piece in row-major order, from row 0 column 0 to row 11
        /// column 4. The array is read as the loop advances, so changing cells while enumerating
        /// changes what later steps see.
        /// </summary>
        public IEnumerable<VirtualPiece> PieceIter() {
            VirtualPiece[,] pieces2D = this.pieces;
            for (int ii = 0; ii < pieces2D.GetLength(0); ii++) {
                for (int jj = 0; jj < pieces2D.GetLength(1); jj++) {
                    VirtualPiece piece = pieces2D[ii, jj];
                    if (piece == null)
                        continue;
                    yield return piece;
                }
            }
        }

        /// <summary>
        /// Same walk limited to one camp; face-down pieces are included.
        /// </summary>
        public IEnumerable<VirtualPiece> PieceIter(PieceScp.CAMP camp) {
            VirtualPiece[,] pieces2D = this.pieces;
            for (int ii = 0; ii < pieces2D.GetLength(0); ii++) {
                for (int jj = 0; jj < pieces2D.GetLength(1); jj++) {
                    VirtualPiece piece = pieces2D[ii, jj];
                    if (piece == null)
                        continue;
                    if (piece.camp != camp)
                        continue;
                    yield return piece;
                }
            }
        }

        /// <summary>
        /// Same walk limited to one status, across both camps.
        /// </summary>
        public IEnumerable<VirtualPiece> PieceIter(PieceScp.STATUS status) {
            VirtualPiece[,] pieces2D = this.pieces;
            for (int ii = 0; ii < pieces2D.GetLength(0); ii++) {
                for (int jj = 0; jj < pieces2D.GetLength(1); jj++) {
                    VirtualPiece piece = pieces2D[ii, jj];
                    if (piece == null)
                        continue;
                    if (piece.status != status)
                        continue;
                    yield return piece;
                }
            }
        }

        /// <summary>
        /// Same walk limited to one camp and one status; the threat checks and generators use it
        /// with FRONT to find pieces whose identity is shown.
        /// </summary>
        public IEnumerable<VirtualPiece> PieceIter(PieceScp.CAMP camp, PieceScp.STATUS status) {
            VirtualPiece[,] pieces2D = this.pieces;
            for (int ii = 0; ii < pieces2D.GetLength(0); ii++) {
                for (int jj = 0; jj < pieces2D.GetLength(1); jj++) {
                    VirtualPiece piece = pieces2D[ii, jj];
                    if (piece == null)
                        continue;
                    if (piece.camp != camp)
                        continue;
                    if (piece.status != status)
                        continue;
                    yield return piece;
                }
            }
        }

        //设置某个位置的棋子
        public void SetPiece(VirtualPiece piece, int row, int col) {
            // Writes the cell only: the piece's rowCol, pieceNum and the scores are left as they
            // are, so callers such as Create and Copy adjust those themselves.
            this.pieces[row, col] = piece;
        }

        //记录得分情况
        public void NonePiece() {
            // A pass: saves the scores and pushes a NONE step so a later BackPice has an entry to
            // pop, keeping every change matched by one undo even when nothing moved.
            this.scorePiecePlayerStack.Push(this.piecePlayerScore);
            this.scorePieceAIStack.Push(this.pieceAIScore);
            this.scoreEncampPlayerStack.Push(this.encampmentPlayerScore);
            this.scoreEncampAIStack.Push(this.encampmentAIScore);

            //记录操作
            PieceAction step = new PieceAction();
            step.id = PieceAction.ID.NONE;
            this.stepStack.Push(step);
            return;
        }

        //翻转棋子
        public void RollPiece(int row, int col) {
            //记录得分情况
            this.scorePiecePlayerStack.Push(this.piecePlayerScore);
            // Flips the piece on the square and, because face-down pieces carry no position score,
            // adds its position score to its camp now. The cell must hold a piece; BackPice
            // reverses the flip through the piece's RollBack.
            this.scorePieceAIStack.Push(this.pieceAIScore);
            this.scoreEncampPlayerStack.Push(this.encampmentPlayerScore);
            this.scoreEncampAIStack.Push(this.encampmentAIScore);

            //翻转棋子，添加仙椅的分数部分
            VirtualPiece piece = this.pieces[row, col];
            piece.Roll();
            PieceScp.CAMP camp = piece.camp;
            PieceScp.ROLE role = piece.role;
            float score = this.GetEncampmentScore(row, col, role);
            if (camp == this.campPlayer) {
                this.encampmentPlayerScore += score;
            } else if (camp == this.campAI) {
                this.encampmentAIScore += score;
            }

            //记录翻棋操作
            PieceAction step = new PieceAction();
            step.id = PieceAction.ID.ROLL;
            step.roll = new Vector2(row, col);
            this.stepStack.Push(step);
            return;
        }

        //移动棋子
        public void MovePiece(int rowFrom, int colFrom, int rowTo, int colTo) {
            //记录得分情况
            this.scorePiecePlayerStack.Push(this.piecePlayerScore);
            // Plays a move or capture. Scores are saved first so BackPice can restore them. The
            // source cell must hold a piece; the target may be empty, an enemy, or a piece that
            // trades with it. Every path pushes exactly two steps, with the MOVE or the mover's
            // REMOVE on top, which is the layout BackPice expects.
            this.scorePieceAIStack.Push(this.pieceAIScore);
            this.scoreEncampPlayerStack.Push(this.encampmentPlayerScore);
            this.scoreEncampAIStack.Push(this.encampmentAIScore);

            VirtualPiece pieceFrom = this.pieces[rowFrom, colFrom];
            VirtualPiece pieceTo = this.pieces[rowTo, colTo];

            //判断是否同归于尽
            bool isBoom = false;
            // Both pieces are lost when the roles match or either one is a ZHADAN; any other
            // occupied target is captured and the mover takes its square. Whether the capture is
            // allowed is decided before this call, by the route finders.
            if (pieceTo != null) {
                if (pieceFrom.role == pieceTo.role
                    || pieceFrom.role == PieceScp.ROLE.ZHADAN
                    || pieceTo.role == PieceScp.ROLE.ZHADAN) {
                    isBoom = true;
                }
            }

            if (isBoom) {

                //记录同归于尽操作，这也是包含了吃子操作
                PieceAction step1 = new PieceAction();
                // The target's REMOVE is pushed first so that BackPice finds the mover's REMOVE on
                // top and restores both from these two records.
                step1.id = PieceAction.ID.REMOVE;
                step1.remove = new Vector2(rowTo, colTo);
                step1.camp = pieceTo.camp;
                step1.role = pieceTo.role;
                step1.status = pieceTo.status;
                this.stepStack.Push(step1);

                this.pieces[rowTo, colTo] = null;
                // Losing a ZHADAN or GONGBING costs more than its own price, because the survivors
                // are repriced at the lower count. A role's total is n times the price at n, so
                // removing one changes it by n·s1 − (n−1)·s2 = s1 + (n−1)(s1 − s2). With n = 2, s1
                // = 5, s2 = 4 the loss is 5 + 1 = 6, matching 10 − 4; for fixed-price roles s1
                // equals s2 and the loss is s1.
                int pieceNum1 = this.pieceNum[pieceTo.camp][pieceTo.role];
                float score1 = this.CalPieceScore(pieceTo.camp, pieceTo.role);
                this.pieceNum[pieceTo.camp][pieceTo.role] -= 1;
                float score2 = this.CalPieceScore(pieceTo.camp, pieceTo.role);
                float scoreDiff = score1 + (pieceNum1 - 1) * (score1 - score2);
                float encampScore = this.GetEncampmentScore(rowTo, colTo, pieceTo.role);
                if (pieceTo.camp == this.campPlayer) {
                    this.piecePlayerScore -= scoreDiff;
                    this.encampmentPlayerScore -= encampScore;
                } else if (pieceTo.camp == this.campAI) {
                    this.pieceAIScore -= scoreDiff;
                    this.encampmentAIScore -= encampScore;
                }

                //记录同归于尽操作，这是自身被移除的部分
                PieceAction step2 = new PieceAction();
                // The mover's own removal is priced the same way after the target is already gone,
                // so its pieceNum read reflects the board at that moment.
                step2.id = PieceAction.ID.REMOVE;
                step2.remove = new Vector2(rowFrom, colFrom);
                step2.camp = pieceFrom.camp;
                step2.role = pieceFrom.role;
                step2.status = pieceFrom.status;
                this.stepStack.Push(step2);

                this.pieces[rowFrom, colFrom] = null;
                int pieceNum2 = this.pieceNum[pieceFrom.camp][pieceFrom.role];
                float score3 = this.CalPieceScore(pieceFrom.camp, pieceFrom.role);
                this.pieceNum[pieceFrom.camp][pieceFrom.role] -= 1;
                float score4 = this.CalPieceScore(pieceFrom.camp, pieceFrom.role);
                float scoreDiff1 = score3 + (pieceNum2 - 1) * (score3 - score4);
                float encampScore1 = this.GetEncampmentScore(rowFrom, colFrom, pieceFrom.role);
                if (pieceFrom.camp == this.campPlayer) {
                    this.piecePlayerScore -= scoreDiff1;
                    this.encampmentPlayerScore -= encampScore1;
                } else if (pieceFrom.camp == this.campAI) {
                    this.pieceAIScore -= scoreDiff1;
                    this.encampmentAIScore -= encampScore1;
                }
            } else {

                //吃掉目标位置的棋子
                PieceAction step = new PieceAction();
                // An empty target still pushes a step, NONE instead of REMOVE, so the stack gets
                // two entries for this move and BackPice's extra pop stays balanced.
                if (pieceTo == null) {
                    step.id = PieceAction.ID.NONE;
                } else {
                    step.id = PieceAction.ID.REMOVE;
                    step.remove = new Vector2(rowTo, colTo);
                    step.camp = pieceTo.camp;
                    step.role = pieceTo.role;
                    step.status = pieceTo.status;
                    int pieceNum1 = this.pieceNum[pieceTo.camp][pieceTo.role];
                    float score1 = this.CalPieceScore(pieceTo.camp, pieceTo.role);
                    this.pieceNum[pieceTo.camp][pieceTo.role] -= 1;
                    float score2 = this.CalPieceScore(pieceTo.camp, pieceTo.role);
                    float scoreDiff = score1 + (pieceNum1 - 1) * (score1 - score2);
                    float encampScore = this.GetEncampmentScore(rowTo, colTo, pieceTo.role);
                    if (pieceTo.camp == this.campPlayer) {
                        this.piecePlayerScore -= scoreDiff;
                        this.encampmentPlayerScore -= encampScore;
                    } else if (pieceTo.camp == this.campAI) {
                        this.pieceAIScore -= scoreDiff;
                        this.encampmentAIScore -= encampScore;
                    }
                }

                this.stepStack.Push(step);
                // The target cell is cleared here and refilled with the mover below; the mover's
                // own material is untouched.
                this.pieces[rowTo, colTo] = null;

                // The mover's position score shifts by the difference between its new and old
                // squares; moving from a square worth 0.1 to one worth 4 adds 3.9 to its camp.
                float encampScore1 = this.GetEncampmentScore(rowFrom, colFrom, pieceFrom.role);
                float encampScore2 = this.GetEncampmentScore(rowTo, colTo, pieceFrom.role);
                float encampScoreDiff = encampScore1 - encampScore2;
                if (pieceFrom.camp == this.campPlayer) {
                    this.encampmentPlayerScore -= encampScoreDiff;
                } else if (pieceFrom.camp == this.campAI) {
                    this.encampmentAIScore -= encampScoreDiff;
                }


                //记录移动操作
                PieceAction step1 = new PieceAction();
                // The MOVE step sits above the NONE or REMOVE step, so BackPice undoes the move
                // first and then pops the capture record beneath it.
                step1.id = PieceAction.ID.MOVE;
                step1.move = new Vector4(rowFrom, colFrom, rowTo, colTo);
                this.stepStack.Push(step1);

                // The piece's rowCol is updated through Move before the cells are swapped, keeping
                // position and cell in agreement.
                pieceFrom.Move(rowTo, colTo);
                this.pieces[rowFrom, colFrom] = null;
                this.pieces[rowTo, colTo] = pieceFrom;

            }

            return;
        }

        //扑旧变新
        public void ChangePiece(VirtualPiece pieceOld, VirtualPiece pieceNew) {
            //记录得分情况
            this.scorePiecePlayerStack.Push(this.piecePlayerScore);
            // Replaces a piece with a different one on the same square and moves one unit of total
            // and live count from the old camp and role to the new. Scores are rebuilt in full
            // instead of adjusted, because a role change can reprice every ZHADAN or GONGBING. The
            // step keeps the old camp, role and square, which is all BackPice needs; the entry
            // added to the repeat queue is not removed by BackPice.
            this.scorePieceAIStack.Push(this.pieceAIScore);
            this.scoreEncampPlayerStack.Push(this.encampmentPlayerScore);
            this.scoreEncampAIStack.Push(this.encampmentAIScore);

            int rowOld = (int)pieceOld.rowCol.x;
            int colOld = (int)pieceOld.rowCol.y;
            int rowNew = (int)pieceNew.rowCol.x;
            int colNew = (int)pieceNew.rowCol.y;
            PieceScp.CAMP campOld = pieceOld.camp;
            PieceScp.CAMP campNew = pieceNew.camp;
            PieceScp.ROLE roleOld= pieceOld.role;
            PieceScp.ROLE roleNew = pieceNew.role;

            //pieceNew为pieceOld而来，因此将pieceOld的位置信息给pieceNew
            pieceNew.rowCol = pieceOld.rowCol;
            // pieceNew takes over pieceOld's rowCol, so it lands where pieceOld stood whatever
            // position it carried before.
            this.pieces[rowOld, colOld] = pieceNew;

            //更新信息
            this.pieceTotleNum[campOld][roleOld] -= 1;
            this.pieceTotleNum[campNew][roleNew] += 1;
            this.pieceNum[campOld][roleOld] -= 1;
            this.pieceNum[campNew][roleNew] += 1;

            this.InitPieceScore();
            this.InitEncampmentScore();

            //记录扑旧变新操作
            PieceAction step = new PieceAction();
            step.id = PieceAction.ID.ROLLANDCHANGE;
            step.roll = new Vector2(rowOld, colOld);
            step.camp = campOld;
            step.role = roleOld;
            this.RecordPieceAction(step);

            //记录扑旧变新操作
            this.stepStack.Push(step);
            return;
        }

        //通用方法，执行某个棋盘操作
        public void ActionPiece(PieceAction pieceAction) {
            // Dispatches an action to the matching change method, each of which saves scores and
            // pushes steps. REMOVE and any other id change nothing and push nothing, so a BackPice
            // after one of them would undo an earlier change instead; the generators here produce
            // only NONE, ROLL and MOVE.
            switch (pieceAction.id) {
                case PieceAction.ID.NONE:
                    this.NonePiece();
                    break;
                case PieceAction.ID.ROLL: {
                    int row = (int)pieceAction.roll.x;
                    int col = (int)pieceAction.roll.y;
                    this.RollPiece(row, col);
                    break;
                }
                case PieceAction.ID.MOVE: {
                    int rowFrom = (int)pieceAction.move.x;
                    int colFrom = (int)pieceAction.move.y;
                    int rowTo = (int)pieceAction.move.z;
                    int colTo = (int)pieceAction.move.w;
                    this.MovePiece(rowFrom, colFrom, rowTo, colTo);
                    break;
                } 
                case PieceAction.ID.REMOVE:
                    break;
                default:
                    break;
            }
            return;
        }


        /// <summary>
        /// True while at least one step can be undone; the score stacks hold one entry per change
        /// rather than per step and are not checked.
        /// </summary>
        public bool CanBackPiece() {
            return this.stepStack.Count > 0;
        }

        //通用方法，撤回棋子
        public void BackPice() {

            // Undoes the latest change: all four scores come back from their snapshots, then the
            // board is reversed according to the top step. An empty stack makes this a no-op. Live
            // counts are adjusted by hand here, since the scores need no recomputation.
            if (this.stepStack.Count > 0) {
                this.piecePlayerScore = this.scorePiecePlayerStack.Pop();
                this.pieceAIScore = this.scorePieceAIStack.Pop();
                this.encampmentPlayerScore = this.scoreEncampPlayerStack.Pop();
                this.encampmentAIScore = this.scoreEncampAIStack.Pop();

                PieceAction pieceAction = this.stepStack.Pop();
                switch (pieceAction.id) {
                    case PieceAction.ID.NONE:
                        break;
                    // A flip is reversed in place by RollBack on the piece at the recorded square.
                    case PieceAction.ID.ROLL: {
                        //翻转棋子
                        int row = (int)pieceAction.roll.x;
                        int col = (int)pieceAction.roll.y;
                        VirtualPiece piece = this.pieces[row, col];
                        piece.RollBack();
                        break;
                    }
                    case PieceAction.ID.ROLLANDCHANGE: {
                        int row = (int)pieceAction.roll.x;
                        int col = (int)pieceAction.roll.y;
                        VirtualPiece pieceNew = this.pieces[row, col];
                        PieceScp.ROLE roleNew = pieceNew.role;
                        PieceScp.ROLE roleOld = pieceAction.role;
                        // Undo recreates the original role face down, in the original camp, at
                        // the same square, and reverses the total and live counters.
                        VirtualPiece piece = new VirtualPiece(pieceAction.camp, roleOld, PieceScp.STATUS.BACK, pieceNew.rowCol);
                        PieceScp.CAMP campNew = pieceNew.camp;
                        PieceScp.CAMP campOld = piece.camp;
                        this.pieces[row, col] = piece;

                        //更新信息
                        this.pieceTotleNum[campNew][roleNew] -= 1;
                        this.pieceTotleNum[campOld][roleOld] += 1;
                        this.pieceNum[campNew][roleNew] -= 1;
                        this.pieceNum[campOld][roleOld] += 1;

                        break;
                    }
                    case PieceAction.ID.MOVE: {
                        //两个子重新返回到位置，如果该次移动也吃子了，则需要恢复子（这里恢复的子就正常为从正面处于棋盘中了）

                        //恢复移动的子
                        int rowFrom = (int)pieceAction.move.x;
                        // The piece now on the target goes back to its source with its rowCol
                        // restored; the step beneath is then popped because MovePiece always
                        // pushes one there, NONE for a plain move and REMOVE for a capture.
                        int colFrom = (int)pieceAction.move.y;
                        int rowTo = (int)pieceAction.move.z;
                        int colTo = (int)pieceAction.move.w;
                        VirtualPiece piece = this.pieces[rowTo, colTo];
                        piece.Move(rowFrom, colFrom);
                        this.pieces[rowFrom, colFrom] = piece;
                        this.pieces[rowTo, colTo] = null;

                        // A restored captured piece is a new VirtualPiece built from the recorded
                        // camp, role and status, not the original object, so any reference kept to
                        // the captured piece no longer points at the board.
                        PieceAction pieceAction1 = this.stepStack.Pop();
                        if (pieceAction1.id == PieceAction.ID.REMOVE) {
                            //恢复被吃掉的子
                            VirtualPiece piece1 = new VirtualPiece(pieceAction1.camp, pieceAction1.role, pieceAction1.status, new Vector2(rowTo, colTo));
                            this.pieces[rowTo, colTo] = piece1;
                            this.pieceNum[piece1.camp][piece1.role] += 1;
                        }
                        break;
                    }
                    // Only mutual destruction leaves REMOVE on top. The top record is the mover,
                    // pushed last by MovePiece, and the one below is the target; both are
                    // recreated from their records and both live counts go back up.
                    case PieceAction.ID.REMOVE: {
                        int rowPre = (int)pieceAction.remove.x;
                        int colPre = (int)pieceAction.remove.y;
                        VirtualPiece piece1 = new VirtualPiece(pieceAction.camp, pieceAction.role, pieceAction.status, new Vector2(rowPre, colPre));
                        this.pieces[rowPre, colPre] = piece1;
                        this.pieceNum[piece1.camp][piece1.role] += 1;

                        //恢复自己
                        PieceAction pieceAction1 = this.stepStack.Pop();
                        int rowCur = (int)pieceAction1.remove.x;
                        int colCur = (int)pieceAction1.remove.y;
                        VirtualPiece piece2 = new VirtualPiece(pieceAction1.camp, pieceAction1.role, pieceAction1.status, new Vector2(rowCur, colCur));
                        this.pieces[rowCur, colCur] = piece2;
                        this.pieceNum[piece2.camp][piece2.role] += 1;

                        break;
                    }
                    default:
                        break;
                }
            }

            return;
        }

        //翻车
        public void HandicapPiece(int row, int col) {
            // Takes a piece off the board and lowers its camp's material and position scores by
            // the same repricing rule as a capture. It pushes no snapshot and no step, so BackPice
            // does not reverse it; an empty square leaves everything as it was.
            VirtualPiece virtualPiece = this.pieces[row, col];
            if (virtualPiece != null) {
                this.pieces[row, col] = null;

                int pieceNum1 = this.pieceNum[virtualPiece.camp][virtualPiece.role];
                float score1 = this.CalPieceScore(virtualPiece.camp, virtualPiece.role);
                this.pieceNum[virtualPiece.camp][virtualPiece.role] -= 1;
                float score2 = this.CalPieceScore(virtualPiece.camp, virtualPiece.role);
                float scoreDiff = score1 + (pieceNum1 - 1) * (score1 - score2);
                float encampScore = this.GetEncampmentScore(row, col, virtualPiece.role);
                if (virtualPiece.camp == this.campPlayer) {
                    this.piecePlayerScore -= scoreDiff;
                    this.encampmentPlayerScore -= encampScore;
                } else if (virtualPiece.camp == this.campAI) {
                    this.pieceAIScore -= scoreDiff;
                    this.encampmentAIScore -= encampScore;
                }
            }
            return;
        }

        /// <summary>
        /// Live count lookup; a role missing from the camp's table throws KeyNotFoundException.
        /// </summary>
        public int GetPieceNum(PieceScp.CAMP camp, PieceScp.ROLE role) {
            return this.pieceNum[camp][role];
        }

        
        /// <summary>
        /// Principal variation search from camp's point of view. Each level plays an action,
        /// recurses with the window negated and the side flipped, then undoes it. After the first
        /// action that raises alpha, later ones are first probed with the window (−alpha−1, −alpha)
        /// and searched with the full window only when the probe lands strictly between alpha and
        /// beta. The returned action carries the result in eScoreOwn: beta on a cutoff, otherwise
        /// the final alpha.
        /// </summary>
        public PieceAction PVS(PieceScp.CAMP camp, int deepth, int maxDeepth, float alpha, float beta, bool isOwn, System.DateTime endTime) {
            PieceScp.CAMP campOwn = camp;
            PieceScp.CAMP campOther = campOwn == PieceScp.CAMP.RED ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;

            PieceAction bestStep = new PieceAction();
            bestStep.id = PieceAction.ID.NONE;

            //达到最大搜索深度之后
            if (deepth >= maxDeepth) {
                // The leaf value is EvaluateSituation, which depends only on the AI and player
                // totals, and eScoreOther is set to 0.
                bestStep.eScoreOwn = this.EvaluateSituation(campOwn, false);
                bestStep.eScoreOther = 0;
                return bestStep;
            }

            // isOwn alternates each level, so with isOwn true at the root even depths generate
            // campOwn's actions and odd depths the other camp's.
            List<PieceAction> pieceActionList;
            if (isOwn) 
                pieceActionList = this.GenPieceAction(campOwn);
            else
                pieceActionList = this.GenPieceAction(campOther);

            //如果没有动作可做直接返回
            if (pieceActionList.Count <= 0) {
                bestStep.eScoreOwn = this.EvaluateSituation(campOwn, false);
                bestStep.eScoreOther = 0;
                return bestStep;
            }

          
            // first stays false until some action beats alpha; until then every child gets the
            // full window.
            bool first = false;
            int usage = 0;
            foreach (var pieceAction in pieceActionList) {

                if (deepth == 0) {
                    usage += 1;
                }

                // A flip is searched as a pass. The id is overwritten on the list item itself, so
                // afterwards the same PieceAction object in the caller's list reads NONE.
                if (pieceAction.id == PieceAction.ID.ROLL) {
                    pieceAction.id = PieceAction.ID.NONE;
                }

                //执行动作
                this.ActionPiece(pieceAction);
                PieceAction pieceAction1;
                if (first) {
                    // A window one unit wide only tests whether the child beats alpha, which
                    // allows more cutoffs than a full window.
                    pieceAction1 = this.PVS(camp, deepth + 1, maxDeepth, -alpha - 1, -alpha, !isOwn, endTime);
                    // Every recursive result is passed through ExchangeEScore before its two
                    // scores are copied onto this level's action.
                    pieceAction1.ExchangeEScore();
                    pieceAction.eScoreOwn = pieceAction1.eScoreOwn;
                    pieceAction.eScoreOther = pieceAction1.eScoreOther;
                    float probeScore = pieceAction.GetEScore();
                    // A probe inside (alpha, beta) means this child may be the new best, so it is
                    // searched again with the full negated window.
                    if ((probeScore > alpha) && (probeScore < beta)) {
                        pieceAction1 = this.PVS(camp, deepth + 1, maxDeepth, -beta, -alpha, !isOwn, endTime);
                        pieceAction1.ExchangeEScore();
                        pieceAction.eScoreOwn = pieceAction1.eScoreOwn;
                        pieceAction.eScoreOther = pieceAction1.eScoreOther;
                    }
                } else {
                    pieceAction1 = this.PVS(camp, deepth + 1, maxDeepth, -beta, -alpha, !isOwn, endTime);
                    pieceAction1.ExchangeEScore();
                    pieceAction.eScoreOwn = pieceAction1.eScoreOwn;
                    pieceAction.eScoreOther = pieceAction1.eScoreOther;
                }

                //撤回动作
                this.BackPice();

                // The action is already undone here, so every exit below, including the early
                // return on a cutoff, leaves the board as it was when this level began.
                float score = pieceAction.GetEScore();
                // Fail-hard cutoff: the returned action is reported with score beta, not its own
                // value.
                if (score >= beta) {
                    bestStep = pieceAction;
                    bestStep.eScoreOwn = beta;
                    bestStep.eScoreOther = 0;
                    return bestStep;
                }
                // Only a strict improvement replaces the best action, so among equal scores the
                // earliest generated one is kept.
                if (score > alpha) { 
                    alpha = score;
                        bestStep = pieceAction;
                        first = true;
                }

                // The deadline is checked after each child at every depth; once passed, this level
                // returns its best so far.
                if (endTime.Subtract(System.DateTime.Now).TotalMilliseconds <= 0) {
                    break;
                }
            }

            if (deepth == 0) {
                Debug.Log($"PieceAction: Total[{pieceActionList.Count}], Usage[{usage}]");
            }

            bestStep.eScoreOwn = alpha;
            bestStep.eScoreOther = 0;
            return bestStep;
        }

        //极小化极大的暴搜部分，这里是很多小节点用来更新大节点的分数的函数
        //由于需要对最大化和最小化两个条件从根节点开始都不断检查是否超时，所以用niubi的方法，在最大化和最小化的判断变量外面套了一层，便于检查超时
        public PieceAction SearchBestStep(PieceScp.CAMP camp, int deepth, int maxDeepth, float alpha, float beta, bool isOwn, System.DateTime endTime, List<PieceAction> pieceActionList = null) {

            //初始化一些全局变量
            if (deepth == 0) {
                // Minimax with alpha-beta, scored from camp's side: levels where isOwn is true
                // maximise and the others minimise. Root counters are reset only at depth zero.
                // Actions are all moves above the last level and captures plus a pass at the last
                // one, unless the caller supplies the root list. Returns the chosen action with
                // its child's scores, or a NONE action carrying the evaluation at the depth limit
                // or when nothing can be played.
                this.pieceActionTotal = 0;
                this.pieceActionUsage = 0;
            }

            PieceScp.CAMP campOwn = camp;
            PieceScp.CAMP campOther = campOwn == PieceScp.CAMP.RED ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;

            PieceAction bestStep = new PieceAction();
            bestStep.id = PieceAction.ID.NONE;

            //达到最大搜索深度之后
            if (deepth >= maxDeepth) {   
                bestStep.eScoreOwn = this.EvaluateSituation(campOwn, false);
                bestStep.eScoreOther = 0;
                return bestStep;
            }

            //默认制造可能的数目
            if (pieceActionList == null) {
                // With maxDeepth 3, depths 0 and 1 generate all moves and depth 2 only captures;
                // GenKillPieceAction always appends a pass, so that last level never comes back
                // empty.
                if (deepth < maxDeepth - 1) {  
                    if (isOwn)
                        pieceActionList = this.GenPieceAction(campOwn, false);
                    else
                        pieceActionList = this.GenPieceAction(campOther, false);
                } else {
                    if (isOwn)
                        pieceActionList = this.GenKillPieceAction(campOwn, false);
                    else
                        pieceActionList = this.GenKillPieceAction(campOther, false);
                }
            }

            //如果没有动作可做直接返回
            if (pieceActionList.Count <= 0) {
                bestStep.eScoreOwn = this.EvaluateSituation(campOwn, false);
                bestStep.eScoreOther = 0;
                return bestStep;
            }

            //如果开始则纪录原始棋子的总数
            if (deepth == 0) {
                this.pieceActionTotal = pieceActionList.Count;
            }

            // Starts at the worst value for the side to move, so the first action tried always
            // becomes bestStep.
            float pieceScore = isOwn ? float.MinValue : float.MaxValue;
            int usage = 0;
            //按照当前分配的AI进行计算
            foreach (var pieceAction in pieceActionList) {
                if (deepth == 0) {
                    usage += 1;
                }

                // As in PVS, flips are searched as passes and the list item keeps id NONE
                // afterwards.
                if (pieceAction.id == PieceAction.ID.ROLL) {
                    pieceAction.id = PieceAction.ID.NONE;
                }

                //执行动作
                this.ActionPiece(pieceAction);
                // The child receives the current alpha and beta unchanged; the side to move flips
                // through !isOwn while camp stays the root camp.
                PieceAction subBestStep = this.SearchBestStep(camp, deepth + 1, maxDeepth, alpha, beta, !isOwn, endTime);
                pieceAction.eScoreOwn = subBestStep.eScoreOwn;
                pieceAction.eScoreOther = subBestStep.eScoreOther;

                //撤回动作
                this.BackPice();

                float subPieceScore = pieceAction.GetEScore();
                if (isOwn) {
                    if (subPieceScore > pieceScore) {
                        pieceScore = subPieceScore;
                        bestStep = pieceAction;
                    }
                    alpha = Mathf.Max(alpha, pieceScore);
                } else {
                    if (subPieceScore < pieceScore) {
                        pieceScore = subPieceScore;
                        bestStep = pieceAction;
                    }
                    beta = Mathf.Min(beta, pieceScore);
                }

                // The loop stops only when alpha strictly exceeds beta, so equal bounds keep
                // searching.
                if (alpha > beta) {
                    break;
                }
                else {
                    // Only the root checks the deadline; deeper levels always finish their lists.
                    if (deepth == 0) {
                        if (endTime.Subtract(System.DateTime.Now).TotalMilliseconds <= 0) {
                            break;
                        }
                    }
                }            
            }

            if (deepth == 0) {
                this.pieceActionUsage = usage;
            }

            if (deepth == 0) {
                Debug.Log($"PieceAction: Total[{pieceActionList.Count}], Usage[{usage}]");
            }

            return bestStep;
        }


        //从0层，搜索范围为第2层
        public PieceAction SearchBestStepTree(PieceScp.CAMP camp, int deepth, int maxDeepth, float alpha, float beta, bool isOwn, System.DateTime endTime, PieceActionNode pieceActionParent = null, List<PieceAction> pieceActionList = null, bool debug = false) {

            //初始化一些全局变量
            if (deepth == 0) {
                // Same minimax as SearchBestStep, but each tried action is also added as a child
                // of pieceActionParent, building the PieceActionTree that SearchNextStep inspects.
                // Actions at depth maxDeepth − 1 are scored right after being played. Flips are
                // searched as passes and set back to ROLL afterwards, so the tree keeps the real
                // ids. Returns null when there is nothing to play, and the caller then scores the
                // position itself.
                this.pieceActionTotal = 0;
                this.pieceActionUsage = 0;
            }


            PieceScp.CAMP campOwn = camp;
            PieceScp.CAMP campOther = campOwn == PieceScp.CAMP.RED ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;

            PieceAction bestStep = new PieceAction();
            bestStep.id = PieceAction.ID.NONE;

            //默认制造可能的数目
            if (pieceActionList == null) {
                // Depth zero always gets all moves. With maxDeepth 4, depths 0 to 2 use all moves
                // and depth 3 uses captures plus a pass, and depth 3 is where actions are
                // evaluated directly, four plies in all.
                if (deepth == 0 || deepth < maxDeepth - 1) {
                    if (isOwn)
                        pieceActionList = this.GenPieceAction(campOwn, false);
                    else
                        pieceActionList = this.GenPieceAction(campOther, false);
                } else {
                    if (isOwn)
                        pieceActionList = this.GenKillPieceAction(campOwn, false);
                    else
                        pieceActionList = this.GenKillPieceAction(campOther, false);
                }
            }

            //如果没有动作可做直接返回
            if (pieceActionList.Count <= 0) {
                return null;
            }

            if (deepth == 0) {
                this.pieceActionTotal = pieceActionList.Count;
            }

            float pieceScore = isOwn ? float.MinValue : float.MaxValue;
            foreach (var pieceAction in pieceActionList) {
                if (deepth == 0) {
                    this.pieceActionUsage += 1;
                }

                // With no parent node nothing is recorded, and children also get a null parent.
                PieceActionNode pieceActionChild = pieceActionParent != null ? pieceActionParent.AddChild(pieceAction) : null;

                bool needBack = false;
                if (pieceAction.id == PieceAction.ID.ROLL) {
                    needBack = true;
                    pieceAction.id = PieceAction.ID.NONE;
                }

                //执行动作
                this.ActionPiece(pieceAction);
                // Scored at once, so no deeper call is made and no tree nodes are added under this
                // action.
                if (deepth >= maxDeepth - 1) {
                    pieceAction.eScoreOwn = this.EvaluateSituation(campOwn, false);
                    pieceAction.eScoreOther = 0;
                } else {
                    PieceAction subBestStep = this.SearchBestStepTree(camp, deepth + 1, maxDeepth, alpha, beta, !isOwn, endTime, pieceActionChild);
                    // A null result means the next side had nothing to play, so the position after
                    // this action is evaluated instead.
                    if (subBestStep == null) {
                        pieceAction.eScoreOwn = this.EvaluateSituation(campOwn, false);
                        pieceAction.eScoreOther = 0;
                    } else {
                        pieceAction.eScoreOwn = subBestStep.eScoreOwn;
                        pieceAction.eScoreOther = subBestStep.eScoreOther;
                    }
                }

                //撤回动作
                this.BackPice();
                // Puts ROLL back so the tree and the caller's list show the real action; needBack
                // remembers which items were changed.
                if (needBack) {
                    pieceAction.id = PieceAction.ID.ROLL;
                }

                float subPieceScore = pieceAction.GetEScore();
                if (isOwn) {
                    if (subPieceScore > pieceScore) {
                        pieceScore = subPieceScore;
                        bestStep = pieceAction;
                    }
                    alpha = Mathf.Max(alpha, pieceScore);
                } else {
                    if (subPieceScore < pieceScore) {
                        pieceScore = subPieceScore;
                        bestStep = pieceAction;

                    }
                    beta = Mathf.Min(beta, pieceScore);
                }

                // Pruning is loose here: alpha must exceed beta by more than 5 before the loop
                // stops, so values near the bounds are still explored.
                if (alpha > beta + 5) {
                    break;
                } else {
                    if (deepth == 0) {
                        if (endTime.Subtract(System.DateTime.Now).TotalMilliseconds <= 0) {
                            break;
                        }
                    }
                }
            }

            return bestStep;
        }


        /// <summary>
        /// Picks the AI's next action from a given root list. It builds a four-ply tree, then
        /// rechecks each root action's best line by searching the second-to-last node of that line
        /// again three plies deep, and if that lowers its score also tries a pass at the same
        /// point. Root scores then gain or lose bonuses for moving onto or off XINGYIN and XIEZUO
        /// squares and for flipping, and the highest score wins, with undoable moves to empty
        /// squares compared last.
        /// </summary>
        public PieceAction SearchNextStep(PieceScp.CAMP camp, System.DateTime endTime, List<PieceAction> pieceActionList) {

            // With no candidates a pass tagged with the camp is returned without searching.
            if (pieceActionList.Count <= 0) {
                return new PieceAction {
                    id = PieceAction.ID.NONE,
                    camp = camp
                };
            }

            System.DateTime startTime_SearchNextStep = System.DateTime.Now;

            // Depth 4 with the root list passed in directly, so the root uses that list instead of
            // generating one; the tree's root gets one child per tried action.
            int deepthTotal = 4;
            PieceActionTree pieceActionTree = new PieceActionTree();
            PieceActionNode pieceActionNode = pieceActionTree.nodeRoot;
            this.SearchBestStepTree(camp, 0, deepthTotal, float.MinValue, float.MaxValue, true, endTime, pieceActionNode, pieceActionList, true);

            //获取搜索树中最好的一支
            System.DateTime startTime_GetBestBranch = System.DateTime.Now;
            PieceActionNode bestActionNode = null;
            // The recheck loop gets its own one-second budget starting here, tested after each
            // root action that reaches the end of the loop body.
            System.DateTime warnTime = startTime_GetBestBranch.AddSeconds(1);
            float bestScore = float.MinValue;
            // GetBestChildren is asked for as many children as the root has, so every root action
            // is visited, in the order that method returns.
            int selectNum = pieceActionTree.nodeRoot.children.Count;
            List<PieceActionNode> rebackNodeList = new List<PieceActionNode>();
            foreach (PieceActionNode nodeItem in pieceActionTree.nodeRoot.GetBestChildren(selectNum)) {
                List<PieceActionNode> pieceBranch = nodeItem.GetBestBranch();
                int num = pieceBranch.Count;
                // Lines shorter than four nodes are not rechecked; their root score is compared
                // directly and they skip the bonuses below.
                if (num < 4) {
                    if (nodeItem.pieceAction.GetEScore() > bestScore) {
                        bestActionNode = nodeItem;
                        bestScore = nodeItem.pieceAction.GetEScore();
                    }
                    continue;
                }
                //这里还需要得倒数第二层来使用，因此不能将倒数第二层直接移除
                PieceActionNode lastNode = pieceBranch[num - 1];
                // The second-to-last node of the line is the one searched again; its old children
                // are dropped so the new search can rebuild them.
                lastNode = lastNode.parent;
                lastNode.ClearChildren();
                num -= 1;

                //解决平白送子的问题
                //对倒数第二层重新搜索，分数明显下降时再做一次空步检查
                deepthTotal = 3;
                // The score before the new search is kept to detect a drop; drops of 0.01 or less
                // are ignored.
                float bestScore_lastNode = lastNode.pieceAction.GetEScore();
                //执行倒数第二个节点之前的动作
                for (int ii = 0; ii < num - 1; ii++) {
                    // Replays the line's first num − 1 actions, for a four-node line the first
                    // two, to reach the position in which lastNode's action is played.
                    this.ActionPiece(pieceBranch[ii].pieceAction);
                }

                // Plays the node's action, searches three plies with the other side to move as
                // root and a one-second deadline, then takes that action back; FeedSelf is then
                // called on the node and its score read again.
                this.ActionPiece(lastNode.pieceAction);
                this.SearchBestStepTree(camp, 0, deepthTotal, float.MinValue, float.MaxValue, !lastNode.isOwn, System.DateTime.Now.AddSeconds(1), lastNode, null);
                this.BackPice();
                lastNode.FeedSelf();
                float score_lastNode = lastNode.pieceAction.GetEScore();

                // A drop triggers a pass check: a NONE sibling is added under the same parent and
                // searched the same way from the position before lastNode's action.
                if (score_lastNode < bestScore_lastNode - 0.01f) {
                    //空步检查
                    PieceAction actionNone = new PieceAction();
                    actionNone.id = PieceAction.ID.NONE;
                    PieceActionNode noneNode = lastNode.parent.AddChild(actionNone);
                    this.ActionPiece(noneNode.pieceAction);
                    this.SearchBestStepTree(camp, 0, deepthTotal, float.MinValue, float.MaxValue, !noneNode.isOwn, System.DateTime.Now.AddSeconds(1), noneNode, null);
                    this.BackPice();
                    noneNode.FeedSelf();
                    float score_noneNode = noneNode.pieceAction.GetEScore();

                    //选取两者中分数较大的一支
                    if (score_noneNode < bestScore_lastNode - 0.01f) {
                        // UpdateBack is called only when the pass also scores below the old value,
                        // on whichever of the two scored higher; ties go to the pass node.
                        if (score_lastNode > score_noneNode) {
                            lastNode.UpdateBack(null);
                        } else {
                            noneNode.UpdateBack(null);
                        }
                    }
                }


                //撤回之前执行的动作
                for (int jj = 0; jj < num - 1; jj++) {
                    // Undoes the replayed actions; the count must equal the number replayed above
                    // so the board returns to the root position.
                    this.BackPice();
                }

                //计算仙椅的位置信息
                if (nodeItem.pieceAction.id == PieceAction.ID.MOVE) {
                    // Entering an XINGYIN or XIEZUO square from another kind of square adds 2.1,
                    // leaving one for another kind subtracts 2.1, and moves between two such
                    // squares get neither.
                    int rowFromNodeItem = (int)nodeItem.pieceAction.move.x;
                    int colFromNodeItem = (int)nodeItem.pieceAction.move.y;
                    int rowToNodeItem = (int)nodeItem.pieceAction.move.z;
                    int colToNodeItem = (int)nodeItem.pieceAction.move.w;
                    ChessBoardScp.ENCAMPMENT encampFrom = ChessBoardScp.GetEncampment(rowFromNodeItem, colFromNodeItem);
                    ChessBoardScp.ENCAMPMENT encampTo = ChessBoardScp.GetEncampment(rowToNodeItem, colToNodeItem);
                    if ((encampFrom != ChessBoardScp.ENCAMPMENT.XINGYIN && encampFrom != ChessBoardScp.ENCAMPMENT.XIEZUO)
                        && (encampTo == ChessBoardScp.ENCAMPMENT.XINGYIN || encampTo == ChessBoardScp.ENCAMPMENT.XIEZUO)) {
                        nodeItem.pieceAction.eScoreOwn += 2.1f;
                    } else if ((encampFrom == ChessBoardScp.ENCAMPMENT.XINGYIN || encampFrom == ChessBoardScp.ENCAMPMENT.XIEZUO)
                        && (encampTo != ChessBoardScp.ENCAMPMENT.XINGYIN && encampTo != ChessBoardScp.ENCAMPMENT.XIEZUO)) {
                        nodeItem.pieceAction.eScoreOwn -= 2.1f;
                    }
                }

                //翻棋动作额外加分
                if (nodeItem.pieceAction.id == PieceAction.ID.ROLL) {
                    // Flips get a flat 1.1 extra.
                    nodeItem.pieceAction.eScoreOwn += 1.1f;
                }

                //可反悔的移动，若目标位置为空，则留到最后再比较
                if (nodeItem.IsReback()) {
                    // Moves that IsReback reports and whose target is now empty are held back and
                    // compared only after all others; with a strict comparison they win only by
                    // scoring above every other action.
                    if (nodeItem.pieceAction.id == PieceAction.ID.MOVE) {
                        int rowNodeItem = (int)nodeItem.pieceAction.move.z;
                        int colNodeItem = (int)nodeItem.pieceAction.move.w;
                        if (this.pieces[rowNodeItem, colNodeItem] == null) {
                            rebackNodeList.Add(nodeItem);
                            continue;
                        }
                    }
                }

                // Strictly greater wins, so among equal scores the first action visited is kept.
                if (nodeItem.pieceAction.GetEScore() > bestScore) {
                    bestActionNode = nodeItem;
                    bestScore = nodeItem.pieceAction.GetEScore();
                }

                // The time check comes after the comparison, so the action just scored always
                // counts; actions that left through continue above do not reach it.
                if (warnTime.Subtract(System.DateTime.Now).TotalMilliseconds < 0) {
                    break;
                }
            }

            foreach (PieceActionNode nodeItem in rebackNodeList) {
                if (nodeItem.pieceAction.GetEScore() > bestScore) {
                    bestActionNode = nodeItem;
                    bestScore = nodeItem.pieceAction.GetEScore();
                }
            }

            System.DateTime finishTime_GetBestBranch = System.DateTime.Now;

            //如果没有想到好的动作，随便取一个（这里的一个已经是按照总体分值进行排序的了）
            if (bestActionNode == null) {
                // When no action scored above float.MinValue, or none was compared before the loop
                // stopped, the root's GetBestChild is used; the root must have at least one child.
                bestActionNode = pieceActionTree.nodeRoot.GetBestChild();
            }

            return bestActionNode.pieceAction;
        }



        //搜索单步攻击路线

        //返回所有可能攻击的节点，但是并没有相对位置等信息
        public List<Vector2> SearchRoute(int rowFrom, int colFrom) {
            // Lists every square the piece can reach in one action: its neighbours and, from a
            // DITIEZHAN square, squares along the DITIEZHAN network. DILEI and JUNQI get an empty
            // list. A square is listed when PieceScp.Compare of the mover against its occupant is
            // zero or more, and empty squares go through the same test. The start square must hold
            // a piece.
            List<Vector2> pieceList = new List<Vector2>();
            VirtualPiece virtualPiece = this.pieces[rowFrom, colFrom];
            ChessBoardScp.ENCAMPMENT encamp = ChessBoardScp.GetEncampment(rowFrom, colFrom);
            if (virtualPiece.role != PieceScp.ROLE.DILEI && virtualPiece.role != PieceScp.ROLE.JUNQI) {
                //寻找以rowFrom, colFrom为中心的周围四个点
                foreach (Vector2 vec2 in ChessBoardScp.GetNeighbour(rowFrom, colFrom)) {
                    int rowTo = (int)vec2.x;
                    int colTo = (int)vec2.y;

                    //排除从驻地并且也是驻地的情况
                    ChessBoardScp.ENCAMPMENT encampTo = ChessBoardScp.GetEncampment(rowTo, colTo);
                    // Station-to-station steps are left to the breadth-first pass below, which
                    // applies the straight-line rule.
                    if (encamp == ChessBoardScp.ENCAMPMENT.DITIEZHAN && encampTo == ChessBoardScp.ENCAMPMENT.DITIEZHAN) {
                        continue;
                    }
                    VirtualPiece neighbourPiece = this.pieces[rowTo, colTo];
                    if (PieceScp.Compare(this, virtualPiece, neighbourPiece) >= 0) {
                        pieceList.Add(new Vector2(rowTo, colTo));
                    }
                }
                if (encamp == ChessBoardScp.ENCAMPMENT.DITIEZHAN) {
                    //按照广度优先进行蔓延
                    Queue queue = new Queue();
                    // Breadth-first search over DITIEZHAN squares from the start: empty squares
                    // are listed and expanded, while an occupied square the mover can enter is
                    // listed but not passed through, ending that line.
                    Dictionary<string, int> visited = new Dictionary<string, int>();
                    queue.Enqueue(new Vector2(rowFrom, colFrom));
                    visited[PieceScp.GetKey(rowFrom, colFrom)] = 1;
                    while (queue.Count > 0) {
                        Vector2 vec = (Vector2)queue.Dequeue();
                        foreach (Vector2 vec2 in ChessBoardScp.GetNeighbour((int)vec.x, (int)vec.y)) {
                            int rowTo = (int)vec2.x;
                            int colTo = (int)vec2.y;
                            VirtualPiece neighbourPiece = this.pieces[rowTo, colTo];

                            //在营地中遍历，不存在目标位置并且是营地中的情况
                            ChessBoardScp.ENCAMPMENT encampTo = ChessBoardScp.GetEncampment(rowTo, colTo);
                            // Leaving the network ends travel; off-network neighbours were already
                            // handled by the neighbour pass.
                            if (encampTo != ChessBoardScp.ENCAMPMENT.DITIEZHAN)
                                continue;
                            if (visited.ContainsKey(PieceScp.GetKey(rowTo, colTo)))
                                continue;

                            //非工兵，需要直线行驶
                            if (virtualPiece.role != PieceScp.ROLE.GONGBING
                                && rowFrom != rowTo && colFrom != colTo)
                                continue;

                            // Except for GONGBING, only squares in the start square's row or
                            // column are allowed, so a non-GONGBING piece never turns a corner on
                            // the network.
                            if (neighbourPiece == null) {
                                queue.Enqueue(new Vector2(rowTo, colTo));
                                visited[PieceScp.GetKey(rowTo, colTo)] = 1;
                                pieceList.Add(new Vector2(rowTo, colTo));
                            }
                            else if (PieceScp.Compare(this, virtualPiece, neighbourPiece) >= 0) {
                                // An occupied square the mover cannot enter is not marked visited,
                                // so another path may test it again, with the same result.
                                visited[PieceScp.GetKey(rowTo, colTo)] = 1;
                                pieceList.Add(new Vector2(rowTo, colTo));
                            }
                        }
                    }
                }
            }
            return pieceList;
        }

        //返回两者的直接路径，如果中间经过站点节点，则反向推算最远的距离进行移动
        //返回的每个的值都True的时候才允许直接吃掉，用来判断是否在中间经过了已有的子
        public List<Vector2> SearchRoute(int rowFrom, int colFrom, int rowTo, int colTo) {
            // Finds a path for the piece on the first square to the target, listed from the first
            // square after the start through the target. It takes step counts from SearchAllRoute
            // and walks back one count at a time: each square at that count is tried by really
            // moving the piece there, checking with IsRoutePass that it reaches the next square,
            // and undoing. An unreachable target gives an empty list.
            List<Vector2> pieceList = new List<Vector2>();

            //思路不是自己遍历可能的返回路径，而是按照其他方法生成每个可能的路径pieceList（无限深度），
            //然后按照和（目标位置neighbour的）位置进行筛选，必须存在于邻居其中才能作为tail返回
            Dictionary<string, Tuple<Vector2Int, int>> posRouteDict = this.SearchAllRoute(rowFrom, colFrom);
            // An unreachable target, or any target when the start is empty, gives an empty list.
            if (!posRouteDict.ContainsKey(PieceScp.GetKey(rowTo, colTo))) {
                return pieceList;
            }
            // step is the fewest actions to the target as SearchAllRoute counts them, so the path
            // has at most that many squares.
            int step = posRouteDict[PieceScp.GetKey(rowTo, colTo)].T2;

            //<搜索到的总步数>
            //注意：field为field，其余均为station，通过station路径以field为出发点
            Dictionary<int, List<string>> posRouteDict2 = new Dictionary<int, List<string>>();
            // Groups square keys by step count, so the walk back can ask for every square exactly
            // k steps from the start.
            foreach(var nKeyVal in posRouteDict) {
                string posKey = nKeyVal.Key;
                int step_item = nKeyVal.Value.T2;
                if (posRouteDict2.ContainsKey(step_item)) {
                    posRouteDict2[step_item].Add(posKey);
                } else {
                    posRouteDict2[step_item] = new List<string>();
                    posRouteDict2[step_item].Add(posKey);
                }
            }

            //反向推算
            pieceList.Add(new Vector2(rowTo, colTo));
            int rowNext = rowTo;
            int colNext = colTo;
            // Runs from step − 1 down to 1; count 0 is the start and is never added. With step 1
            // the loop does nothing and the path is just the target.
            for (int ii = step-1; ii >= 1; ii--) {
                foreach (string posKey in posRouteDict2[ii]) {
                    string[] rowCol = PieceScp.SplitKey(posKey);
                    int rowItem = int.Parse(rowCol[0]);
                    int colItem = int.Parse(rowCol[1]);

                    //模拟计算中间过程的deepth
                    PieceAction action = new PieceAction {
                        id = PieceAction.ID.MOVE,
                        move = new Vector4(rowFrom, colFrom, rowItem, colItem)
                    };
                    bool isOK = false;
                    // The trial move goes through ActionPiece and MovePiece, so it can capture or
                    // trade; the reach test runs only when a piece ends up on the candidate
                    // square, and BackPice restores the board either way.
                    this.ActionPiece(action);
                    if (this.pieces[rowItem, colItem] != null) {
                        isOK = this.IsRoutePass(rowItem, colItem, rowNext, colNext);
                    }
                    this.BackPice();

                    // The first candidate that passes is kept and the walk moves one count nearer
                    // the start; if none passes, nothing is added for that count and the next
                    // square stays as it was.
                    if (isOK) { 
                        pieceList.Add(new Vector2(rowItem, colItem));
                        rowNext = rowItem;
                        colNext = colItem;
                        break;
                    }
                }
            }

            // The list was built from the target backward, so it is reversed to run from the start
            // outward.
            pieceList.Reverse();
            return pieceList;
        }

        //返回两者的直接路径(这里的直接路径是不经过已有棋子的路径，可能会有返回其他问题)
        public List<Vector2Int> SearchRoute2(int rowFrom, int colFrom, int rowTo, int colTo) {

            //判断：仅仅在四个周围
            ChessBoardScp.ENCAMPMENT encampFrom = ChessBoardScp.GetEncampment(rowFrom, colFrom);
            // When either end is off the network only adjacency counts: the two squares are
            // returned when they are neighbours and an empty list otherwise, without looking at
            // occupancy.
            ChessBoardScp.ENCAMPMENT encampTo = ChessBoardScp.GetEncampment(rowTo, colTo);
            if (encampFrom != ChessBoardScp.ENCAMPMENT.DITIEZHAN || encampTo != ChessBoardScp.ENCAMPMENT.DITIEZHAN) {
                foreach (Vector2 vec in ChessBoardScp.GetNeighbour(rowFrom, colFrom)) {
                    int rowNeighbour = (int)vec.x;
                    int colNeighbour = (int)vec.y;
                    if (rowNeighbour == rowTo && colNeighbour == colTo) {
                        List<Vector2Int> pieceList2 = new List<Vector2Int>();
                        pieceList2.Add(new Vector2Int(rowFrom, colFrom));
                        pieceList2.Add(new Vector2Int(rowTo, colTo));
                        return pieceList2;
                    }
                }
                return new List<Vector2Int>();
            }

            //站点之间按照铁路寻路
            VirtualPiece virtualPiece = this.pieces[rowFrom, colFrom];
            // Both ends are on the network, so a depth-first rail search runs from the start,
            // which is passed as its own previous square so any first direction is allowed. The
            // result includes both ends.
            PieceScp.ROLE role = virtualPiece.role;
            Dictionary<string, int> visited = new Dictionary<string, int>();
            return this.SearchDitieRoute2(role, rowFrom, colFrom, rowFrom, colFrom, rowTo, colTo, visited);
        }

        /// <summary>
        /// Depth-first search along DITIEZHAN squares from the current square to the target.
        /// visited is shared by every branch and never cleared, so a square tried on a failed
        /// branch is not tried again and the path returned is the first found, not necessarily the
        /// shortest. Returns the path from the current square to the target, or an empty list.
        /// </summary>
        private List<Vector2Int> SearchDitieRoute2(PieceScp.ROLE role, int rowPre, int colPre, int rowCur, int colCur, int rowTo, int colTo, Dictionary<string, int> visited) {
            visited[PieceScp.GetKey(rowCur, colCur)] = 1;
            if (rowCur == rowTo && colCur == colTo) {
                List<Vector2Int> pieceList = new List<Vector2Int>();
                pieceList.Add(new Vector2Int(rowCur, colCur));
                return pieceList;
            }

            //按照深度优先进行蔓延
            foreach (Vector2 vec2 in ChessBoardScp.GetNeighbour(rowCur, colCur)) {
                int rowNeighbour = (int)vec2.x;
                int colNeighbour = (int)vec2.y;
                if (visited.ContainsKey(PieceScp.GetKey(rowNeighbour, colNeighbour))) {
                    continue;
                }

                //中途不能遇见棋子（除去最后一个棋子），且必须是station，沿着station的射线走
                if (this.pieces[rowNeighbour, colNeighbour] != null) {
                    // Occupied squares block the way except the target itself, which may hold the
                    // piece to be captured.
                    if (rowNeighbour != rowTo || colNeighbour != colTo) {
                        continue;
                    }
                }
                ChessBoardScp.ENCAMPMENT encampPre = ChessBoardScp.GetEncampment(rowPre, colPre);
                ChessBoardScp.ENCAMPMENT encampCur = ChessBoardScp.GetEncampment(rowCur, colCur);
                ChessBoardScp.ENCAMPMENT encampNeighbour = ChessBoardScp.GetEncampment(rowNeighbour, colNeighbour);

                //不是站点需要跳过
                if (encampNeighbour != ChessBoardScp.ENCAMPMENT.DITIEZHAN) {
                    continue;
                }

                //非工兵需直线行驶
                if (rowPre != rowNeighbour && colPre != colNeighbour && role != PieceScp.ROLE.GONGBING) {
                    // For non-GONGBING pieces the next square must share a row or column with the
                    // previous square, keeping the path on one straight line; at the start the
                    // previous square is the current one, so all four directions pass.
                    continue;                    
                }

                //进一步延伸
                List<Vector2Int> pieceList = this.SearchDitieRoute2(role, rowCur, colCur, rowNeighbour, colNeighbour, rowTo, colTo, visited);
                // The current square is put in front of the successful tail, so the final list
                // runs from the start square to the target.
                if (pieceList.Count > 0) {
                    pieceList.Insert(0, new Vector2Int(rowCur, colCur));
                    return pieceList;
                }
            }

            return new List<Vector2Int>();
        }

        //所有可能路径的记录
        public Dictionary<string, Tuple<Vector2Int, int>> SearchAllRoute(int row, int col) {
            // For every square the piece could eventually reach, computes the fewest actions
            // needed, where a straight run along empty DITIEZHAN squares counts as one. Values are
            // (the square itself, count), keyed by PieceScp.GetKey, with count 0 for the start. An
            // empty start square gives an empty dictionary.
            VirtualPiece virtualPiece = this.pieces[row, col];
            if (virtualPiece == null) {
                return new Dictionary<string, Tuple<Vector2Int, int>>();
            }

            Dictionary<string, Tuple<Vector2Int, int>> posRouteDict = new Dictionary<string, Tuple<Vector2Int, int>>();
            // Predecessor of each square on its best path so far, used to tell whether the next
            // step continues in a straight line.
            Dictionary<string, Vector2> posFromDict = new Dictionary<string, Vector2>();
            Queue<Vector2> queue = new Queue<Vector2>();
            string curPosKey = PieceScp.GetKey(row, col);
            posRouteDict[curPosKey] = new Tuple<Vector2Int, int>(new Vector2Int(row, col), 0);
            posFromDict[curPosKey] = new Vector2(row, col);
            queue.Enqueue(new Vector2(row, col));
            // A square can be queued again when a cheaper count turns up, so this is a
            // breadth-first search with relaxation, not one visit per square.
            while (queue.Count > 0) {

                //当前坐标的信息
                Vector2 recPos = queue.Dequeue();
                int rowCur = (int)recPos.x;
                int colCur = (int)recPos.y;
                string posKey = PieceScp.GetKey(rowCur, colCur);
                ChessBoardScp.ENCAMPMENT encampCur = ChessBoardScp.GetEncampment(rowCur, colCur);
                int step = posRouteDict[posKey].T2;
                Vector2 posFrom = posFromDict[posKey];
                int rowFrom = (int)posFrom.x;
                int colFrom = (int)posFrom.y;

                //按照广度优先进行蔓延
                foreach (Vector2 vec2 in ChessBoardScp.GetNeighbour(rowCur, colCur)) {
                    int rowNeighbour = (int)vec2.x;
                    int colNeighbour = (int)vec2.y;
                    string posKeyNeighbour = PieceScp.GetKey(rowNeighbour, colNeighbour);

                    //计算step值
                    int stepNew = step;
                    ChessBoardScp.ENCAMPMENT encampNeighbour = ChessBoardScp.GetEncampment(rowNeighbour, colNeighbour);
                    if (encampCur == ChessBoardScp.ENCAMPMENT.DITIEZHAN && encampNeighbour == ChessBoardScp.ENCAMPMENT.DITIEZHAN) {

                        //站点之间连续直线行驶时不增加步数
                        ChessBoardScp.ENCAMPMENT encampFrom = ChessBoardScp.GetEncampment(rowFrom, colFrom);
                        // A DITIEZHAN step is free only when it continues a rail run: not the
                        // first move from the start, the current square empty, the previous square
                        // also DITIEZHAN, and, unless the piece is GONGBING, the neighbour in line
                        // with the previous square. Example: from station A, A to B costs 1 since
                        // the count is still 0, and B to C on the same line costs 0, so C also
                        // gets 1.
                        if (stepNew == 0
                            || (this.pieces[rowCur, colCur] != null)
                            || encampFrom != ChessBoardScp.ENCAMPMENT.DITIEZHAN
                            || (virtualPiece.role != PieceScp.ROLE.GONGBING && (rowFrom != rowNeighbour && colFrom != colNeighbour))) {
                            stepNew += 1;
                        }
                    }
                    else {
                        stepNew += 1;
                    }

                    //如果已经存在，则检查是否更新的值更小
                    if (posRouteDict.ContainsKey(posKeyNeighbour)) {
                        // A known square is updated and queued again only when the new count is
                        // strictly lower.
                        if (posRouteDict[posKeyNeighbour].T2 > stepNew) {
                            posRouteDict[posKeyNeighbour] = new Tuple<Vector2Int, int>(new Vector2Int(rowNeighbour, colNeighbour), stepNew);
                            posFromDict[posKeyNeighbour] = recPos;
                            queue.Enqueue(vec2);
                        }
                        continue;
                    }

                    //不存在，且可以到达的情况
                    VirtualPiece neighbourPiece = this.pieces[rowNeighbour, colNeighbour];
                    // Compare above zero records the square and searches on from it; zero records
                    // it without passing through; below zero leaves it out. Compare always uses
                    // the piece on the start square, whatever path leads here.
                    int retCompare = PieceScp.Compare(this, virtualPiece, neighbourPiece);
                    //能走且能吃，权重减小
                    if (retCompare > 0) {
                        posRouteDict[posKeyNeighbour] = new Tuple<Vector2Int, int>(new Vector2Int(rowNeighbour, colNeighbour), stepNew);
                        posFromDict[posKeyNeighbour] = recPos;
                        queue.Enqueue(vec2);
                    }
                    //能走且不能吃，该点终止
                    else if (retCompare == 0) {
                        posRouteDict[posKeyNeighbour] = new Tuple<Vector2Int, int>(new Vector2Int(rowNeighbour, colNeighbour), stepNew);
                        posFromDict[posKeyNeighbour] = recPos;
                    }
                }
            }

            //返回
            return posRouteDict;
        }

        //查询下一步内是否可以直接攻击到当前位置
        public int SearchAttackStep(int row, int col, PieceScp.CAMP camp, int deepth, int maxDeepth, int alpha, int beta, bool isOwn) {
            // Returns the depth at which the camp's piece on (row, col) is no longer there under
            // best play, or 10001 when it still stands at the depth limit or no action applies.
            // The own side maximises that depth and the other side minimises it. Own MOVE actions
            // pass their target as the next square, so the piece is followed as it moves.
            VirtualPiece virtualPiece = this.pieces[row, col];
            if (virtualPiece == null || virtualPiece.camp != camp) {
                return deepth;
            }
            // Reaching the depth limit with the piece still in place returns 10001.
            if (deepth >= maxDeepth) {
                return 10001;
            }

            //按照条件进行搜索
            List<PieceAction> pieceActionList = new List<PieceAction>();
            if (isOwn) {
                // A DILEI or JUNQI gets only a ROLL, which becomes a pass below. Other pieces get
                // their own moves plus one ROLL when any face-down piece exists; that ROLL has no
                // square and is only used as a pass.
                if (virtualPiece.role == PieceScp.ROLE.DILEI || virtualPiece.role == PieceScp.ROLE.JUNQI) {
                    PieceAction action = new PieceAction();
                    action.id = PieceAction.ID.ROLL;
                    pieceActionList.Add(action);
                } else {
                    //自己的情况要考虑翻棋
                    pieceActionList = this.GenPieceAction(row, col);
                    if (this.HasBackPiece()) {
                        PieceAction action = new PieceAction();
                        action.id = PieceAction.ID.ROLL;
                        pieceActionList.Add(action);
                    }
                }
            } else {
                //对方的情况，生成吃自己的action，类似于SearchPath的情况
                pieceActionList = this.GenAttackPieceAction(row, col);
            }
            // For the other side an empty list means no enemy has a route to the square.
            if (pieceActionList.Count <= 0) {
                return 10001;
            }

            //按照当前分配的AI进行计算
            int pieceScore = 10001;
            int bestScore = isOwn ? int.MinValue : int.MaxValue;
            foreach (var pieceAction in pieceActionList) {

                //注意：自己走一个翻棋的情况
                if (pieceAction.id == PieceAction.ID.ROLL) {
                    pieceAction.id = PieceAction.ID.NONE;
                }

                // For passes and for the other side's moves the tracked square stays the same.
                int rowNext = row;
                int colNext = col;
                if (isOwn && pieceAction.id == PieceAction.ID.MOVE) {
                    rowNext = (int)pieceAction.move.z;
                    colNext = (int)pieceAction.move.w;
                }
                this.ActionPiece(pieceAction);
                // Attacks landing where the attacker itself could be taken at once are skipped
                // after restoring the board; if every attack is skipped, pieceScore stays 10001.
                if (!isOwn) {
                    int rowTo = (int)pieceAction.move.z;
                    int colTo = (int)pieceAction.move.w;
                    if (this.IsPieceDeadInOneStep(rowTo, colTo)) {
                        this.BackPice();
                        continue;
                    }
                }
                // Depth grows by one per level; a child called after the piece is gone returns the
                // current depth at once.
                int subPieceScore = this.SearchAttackStep(rowNext, colNext, camp, deepth+1, maxDeepth, alpha, beta, !isOwn);
                this.BackPice();


                if (isOwn) {
                    if (subPieceScore > bestScore) {
                        bestScore = subPieceScore;
                        pieceScore = subPieceScore;
                    }
                    alpha = Mathf.Max(alpha, bestScore);
                }
                else {
                    if (subPieceScore < bestScore) {
                        bestScore = subPieceScore;
                        pieceScore = subPieceScore;
                    }
                    beta = Mathf.Min(beta, bestScore);
                }

                // Integer alpha-beta that stops as soon as alpha reaches beta.
                if (alpha >= beta) {
                    break;
                }
            }

            return pieceScore;
        }


        //查询每个棋子从上次到这次的路线
        public Dictionary<string, Triple<Vector2Int, Vector2Int, int>> SearchLatestRoute(PieceScp.CAMP camp, bool debug = false) {
            //复合查询
            Dictionary<string, Triple<Vector2Int, Vector2Int, int>> posRouteDict = new Dictionary<string, Triple<Vector2Int, Vector2Int, int>>();
            // For every face-up piece of camp, merges its SearchAllRoute result into one table
            // keyed by target square holding (attacker's square, target square, count), keeping
            // the attacker with the fewest steps. Squares the camp cannot reach are absent.
            foreach(var piece in this.PieceIter(camp, PieceScp.STATUS.FRONT)) {
                int rowCur = (int)piece.rowCol.x;
                int colCur = (int)piece.rowCol.y;
                PieceScp.ROLE role = piece.role;
                var posRouteDict1 = this.SearchAllRoute(rowCur, colCur);
                foreach (var nKeyVal in posRouteDict1) {
                    string posKey = nKeyVal.Key;
                    int step = nKeyVal.Value.T2;
                    // T1 of a SearchAllRoute entry is the target square itself, so rowFrom and
                    // colFrom are the target's coordinates and each stored triple's second item is
                    // the target square.
                    int rowFrom = nKeyVal.Value.T1.x;
                    int colFrom = nKeyVal.Value.T1.y;
                    if (posRouteDict.ContainsKey(posKey)) {
                        if (posRouteDict[posKey].T3 > step) {
                            posRouteDict[posKey] = new Triple<Vector2Int, Vector2Int, int>(new Vector2Int(rowCur, colCur), new Vector2Int(rowFrom, colFrom), step);
                        } else if (posRouteDict[posKey].T3 == step) {
                            //解决黑棋同一个位置同归于尽，导致红棋自己认为没路了的问题
                            if (this.pieces[rowFrom, colFrom] != null) {
                                // On a tie the later attacker replaces the stored one only when
                                // the target square holds a piece of a different role than the
                                // later attacker; an empty target or a same-role occupant keeps
                                // the earlier one.
                                PieceScp.ROLE roleFrom= this.pieces[rowFrom, colFrom].role;
                                if (role != roleFrom) {
                                    posRouteDict[posKey] = new Triple<Vector2Int, Vector2Int, int>(new Vector2Int(rowCur, colCur), new Vector2Int(rowFrom, colFrom), step);
                                }
                            }
                        }
                    }
                    else {
                        posRouteDict[posKey] = new Triple<Vector2Int, Vector2Int, int>(new Vector2Int(rowCur, colCur), new Vector2Int(rowFrom, colFrom), step);
                    }
                }
            }
            return posRouteDict;
        }

        //检查两个点之间是否可以直接到达
        public bool IsRoutePass(int rowFrom, int colFrom, int rowTo, int colTo) {
            // True when the target is among the one-action destinations of the piece on the first
            // square; the first square must hold a piece.
            List<Vector2> posList = this.SearchRoute(rowFrom, colFrom);
            foreach (Vector2 vec2 in posList) {
                int row = (int)vec2.x;
                int col = (int)vec2.y;
                if (rowTo == row && colTo == col) {
                    return true;
                }
            }
            return false;
        }

        //排雷是否已经完成
        public bool IsDileiClear(PieceScp.CAMP camp) {
            // True once the camp has no DILEI left on the board.
            return this.pieceNum[camp][PieceScp.ROLE.DILEI] <= 0;
        }

        //检查当前是否在其他（计算过的）棋子的控制之下
        public bool IsPieceDeadInOneStep(int row, int col) {
            // True when a face-up enemy could take or trade with the piece on this square in one
            // action: an adjacent enemy whose Compare against it is zero or more, or, for a square
            // on the network, any enemy on the network whose SearchRoute reaches it. An empty
            // square gives false.
            VirtualPiece virtualPiece = this.pieces[row, col];
            if (virtualPiece == null) {
                return false;
            }
            PieceScp.CAMP campOwn = virtualPiece.camp;
            PieceScp.CAMP campOther = campOwn == PieceScp.CAMP.RED ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            ChessBoardScp.ENCAMPMENT encamp = ChessBoardScp.GetEncampment(row, col);

            //邻居的情况
            foreach (Vector2 vec in ChessBoardScp.GetNeighbour(row, col)) {
                int row1 = (int)vec.x;
                int col1 = (int)vec.y;
                VirtualPiece neighbourPiece = this.pieces[row1, col1];
                if (neighbourPiece != null && neighbourPiece.status == PieceScp.STATUS.FRONT && neighbourPiece.camp == campOther) {
                    if (PieceScp.Compare(this, neighbourPiece, virtualPiece) >= 0) {
                        return true;
                    }
                }
            }

            //站点寻路的情况
            if (encamp == ChessBoardScp.ENCAMPMENT.DITIEZHAN) {
                // Each face-up enemy on the network gets a full SearchRoute, so this branch costs
                // one route search per such enemy.
                foreach (VirtualPiece neighbourPiece in this.PieceIter(campOther, PieceScp.STATUS.FRONT)) {
                    int row1 = (int)neighbourPiece.rowCol.x;
                    int col1 = (int)neighbourPiece.rowCol.y;
                    if (ChessBoardScp.GetEncampment(row1, col1) != ChessBoardScp.ENCAMPMENT.DITIEZHAN) {
                        continue;
                    }

                    //对方可以走到的位置
                    Dictionary<string, int> visited = new Dictionary<string, int>();
                    List<Vector2> posList = this.SearchRoute(row1, col1);
                    foreach (Vector2 vec2 in posList) {
                        int row2 = (int)vec2.x;
                        int col2 = (int)vec2.y;
                        visited[PieceScp.GetKey(row2, col2)] = 1;
                    }

                    if (visited.ContainsKey(PieceScp.GetKey(row, col))) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns at the first face-down piece found, so it ends early when one exists near the
        /// top rows.
        /// </summary>
        public bool HasBackPiece() {
            foreach (var item in this.PieceIter(PieceScp.STATUS.BACK)) {
                return true;
            }
            return false;
        }


        //计算每个棋子的分数，炸弹、工兵、地雷按数量折算
        public Dictionary<PieceScp.ROLE, float> GetPieceBaseScore(PieceScp.CAMP camp) { 
            //计算棋子的信息
            Dictionary<PieceScp.ROLE, float> pieceBaseScore = new Dictionary<PieceScp.ROLE, float>();

            // Returns a price per role for a camp: the fixed baseScore for most roles, while
            // ZHADAN, DILEI and GONGBING are priced by how many remain. For each of those three
            // the candidates are baseScore at ROLE values from a start of 5, 6 or 7, one per piece
            // in the camp's total, each minus 0.1; the list is reversed and the first n values, n
            // being the live count, are averaged.
            foreach (KeyValuePair<PieceScp.ROLE, float> keyVal in VirtualPiece.baseScore) {
                var role = keyVal.Key;
                var score = keyVal.Value;
                pieceBaseScore[role] = score;
            }

            int totalZhadanNum = this.GetPieceTotleNum(camp, PieceScp.ROLE.ZHADAN);
            float compZhadan = 0.0f;
            List<float> pieceBaseScoreList1 = new List<float>();
            for (int ii = 5; ii < 5 + totalZhadanNum; ii++) {
                pieceBaseScoreList1.Add(VirtualPiece.baseScore[(PieceScp.ROLE)ii] - 0.1f);
            }
            // With a total of 2 ZHADAN the list holds baseScore[5] − 0.1 and baseScore[6] − 0.1,
            // and reversal puts the second first, so one live ZHADAN is priced baseScore[6] − 0.1
            // and two at the mean of both. The live count must not exceed the total or the index
            // runs past the list.
            pieceBaseScoreList1.Reverse();
            int zhadanNum = this.GetPieceNum(camp, PieceScp.ROLE.ZHADAN);
            // With none left the role keeps its plain baseScore.
            if (zhadanNum > 0) {
                for (int ii = 0; ii < zhadanNum; ii++) {
                    compZhadan += pieceBaseScoreList1[ii];
                }
                pieceBaseScore[PieceScp.ROLE.ZHADAN] = compZhadan / zhadanNum;
            }

            int totalDileiNum = this.GetPieceTotleNum(camp, PieceScp.ROLE.DILEI);
            float compDilei = 0.0f;
            List<float> pieceBaseScoreList2 = new List<float>();
            for (int ii = 6; ii < 6 + totalDileiNum; ii++) {
                pieceBaseScoreList2.Add(VirtualPiece.baseScore[(PieceScp.ROLE)ii] - 0.1f);
            }
            pieceBaseScoreList2.Reverse();
            int dileiNum = this.GetPieceNum(camp, PieceScp.ROLE.DILEI);
            if (dileiNum > 0) {
                for (int ii = 0; ii < dileiNum; ii++) {
                    compDilei += pieceBaseScoreList2[ii];
                }
                pieceBaseScore[PieceScp.ROLE.DILEI] = compDilei / dileiNum;
            }

            int totalGongbingNum = this.GetPieceTotleNum(camp, PieceScp.ROLE.GONGBING);
            float compGongbing = 0.0f;
            List<float> pieceBaseScoreList3 = new List<float>();
            for (int ii = 7; ii < 7 + totalGongbingNum; ii++) {
                pieceBaseScoreList3.Add(VirtualPiece.baseScore[(PieceScp.ROLE)ii] - 0.1f);
            }
            pieceBaseScoreList3.Reverse();
            int gongbingNum = this.GetPieceNum(camp, PieceScp.ROLE.GONGBING);
            if (gongbingNum > 0) {
                for (int ii = 0; ii < gongbingNum; ii++) {
                    compGongbing += pieceBaseScoreList3[ii];
                }
                pieceBaseScore[PieceScp.ROLE.GONGBING] = compGongbing / gongbingNum;
            }

            return pieceBaseScore;
        }


        //计算棋子优势
        public float EvaluatePieceAdvantage(PieceScp.CAMP camp) {

            //AI和对局者的备选棋子总数（新版的计算方法）
            Dictionary<PieceScp.ROLE, int> hasAdvenceDict = new Dictionary<PieceScp.ROLE, int>();
            // Material balance for camp in piece counts rather than prices: camp's remaining count
            // minus everyone else's, after equal ranks cancel and ZHADAN are spent against
            // leftover ranks. Every piece not of camp counts as the opponent, face-up or not.
            Dictionary<PieceScp.ROLE, int> hasOpponentDict = new Dictionary<PieceScp.ROLE, int>();
            // These three roles are seeded with zero because they are read later even when no such
            // piece is on the board.
            hasAdvenceDict[PieceScp.ROLE.ZHADAN] = 0;
            hasOpponentDict[PieceScp.ROLE.ZHADAN] = 0;
            hasAdvenceDict[PieceScp.ROLE.DILEI] = 0;
            hasOpponentDict[PieceScp.ROLE.DILEI] = 0;
            hasAdvenceDict[PieceScp.ROLE.JUNQI] = 0;
            hasOpponentDict[PieceScp.ROLE.JUNQI] = 0;

            //前台棋子总数
            Dictionary<PieceScp.ROLE, int> hasAdvenceDictFront = new Dictionary<PieceScp.ROLE, int>();
            Dictionary<PieceScp.ROLE, int> hasOpponentDictFront = new Dictionary<PieceScp.ROLE, int>();
            hasAdvenceDictFront[PieceScp.ROLE.ZHADAN] = 0;
            hasOpponentDictFront[PieceScp.ROLE.ZHADAN] = 0;
            hasAdvenceDictFront[PieceScp.ROLE.DILEI] = 0;
            hasOpponentDictFront[PieceScp.ROLE.DILEI] = 0;
            hasAdvenceDictFront[PieceScp.ROLE.JUNQI] = 0;
            hasOpponentDictFront[PieceScp.ROLE.JUNQI] = 0;

            //统计棋子身份
            VirtualPiece[,] pieces2D = this.pieces;
            // Counts every on-board piece by role, in the full tally and again in the face-up
            // tally when it is face-up.
            int numRow = pieces2D.GetLength(0);
            int numCol = pieces2D.GetLength(1);
            for (int ii = 0; ii < numRow; ii++) {
                for (int jj = 0; jj < numCol; jj++) {
                    VirtualPiece piece = pieces2D[ii, jj];
                    if (piece == null)
                        continue;
                    if (piece.camp == camp) {
                        if (hasAdvenceDict.ContainsKey(piece.role)) {
                            hasAdvenceDict[piece.role] += 1;
                        }
                        else {
                            hasAdvenceDict[piece.role] = 1;
                        }
                        if (piece.status == PieceScp.STATUS.FRONT) {
                            if (hasAdvenceDictFront.ContainsKey(piece.role)) {
                                hasAdvenceDictFront[piece.role] += 1;
                            } else {
                                hasAdvenceDictFront[piece.role] = 1;
                            }
                        }
                    } else {
                        if (hasOpponentDict.ContainsKey(piece.role)) {
                            hasOpponentDict[piece.role] += 1;
                        } else {
                            hasOpponentDict[piece.role] = 1;
                        }
                        if (piece.status == PieceScp.STATUS.FRONT) {
                            if (hasOpponentDictFront.ContainsKey(piece.role)) {
                                hasOpponentDictFront[piece.role] += 1;
                            } else {
                                hasOpponentDictFront[piece.role] = 1;
                            }
                        }
                    }
                }
            }

            //如果军旗被逼出来了，对内含大子计算的影响极大（类似于吃军旗的情况）
            if (hasAdvenceDict[PieceScp.ROLE.JUNQI] > 0) {
                // A camp that still has its JUNQI counts it as 100, so if only one side holds it
                // the result shifts by 100, outweighing any other difference.
                hasAdvenceDict[PieceScp.ROLE.JUNQI] = 100;
            }
            if (hasOpponentDict[PieceScp.ROLE.JUNQI] > 0) {
                hasOpponentDict[PieceScp.ROLE.JUNQI] = 100;
            }
            if (hasAdvenceDictFront[PieceScp.ROLE.JUNQI] > 0) {
                hasAdvenceDictFront[PieceScp.ROLE.JUNQI] = 100;
            }
            if (hasOpponentDictFront[PieceScp.ROLE.JUNQI] > 0) {
                hasOpponentDictFront[PieceScp.ROLE.JUNQI] = 100;
            }

            //记录每个备选棋子的总数
            PieceScp.ROLE[] roleList = new PieceScp.ROLE[]{
                PieceScp.ROLE.SILING,
                PieceScp.ROLE.JUNZHANG,
                PieceScp.ROLE.SIZHANG,
                PieceScp.ROLE.LVZHANG,
                PieceScp.ROLE.TUANZHANG,
                PieceScp.ROLE.YINZHANG,
                PieceScp.ROLE.LIANZHANG,
                PieceScp.ROLE.PAIZHANG,
                PieceScp.ROLE.GONGBING,
            };
            // Gives every listed rank an entry on both sides so the lookups below never miss.
            foreach (var role in roleList) {
                if (!hasAdvenceDict.ContainsKey(role)) {
                    hasAdvenceDict[role] = 0;
                }
                if (!hasOpponentDict.ContainsKey(role)) {
                    hasOpponentDict[role] = 0;
                }
                if (!hasAdvenceDictFront.ContainsKey(role)) {
                    hasAdvenceDictFront[role] = 0;
                }
                if (!hasOpponentDictFront.ContainsKey(role)) {
                    hasOpponentDictFront[role] = 0;
                }
            }

            //备选棋子总数之间的分数抵消
            foreach (var role in roleList) {
                // Ranks are processed from highest to lowest in roleList order. Equal counts
                // cancel first: camp with 2 SILING against an opponent with 1 leaves camp 1 and
                // opponent 0.
                int aRoles = hasAdvenceDict[role];
                int oRoles = hasOpponentDict[role];
                int azRoles = hasAdvenceDict[PieceScp.ROLE.ZHADAN];
                int ozRoles = hasOpponentDict[PieceScp.ROLE.ZHADAN];
                int min = Mathf.Min(aRoles, oRoles);
                for (int ii = 0; ii < min; ii++) {
                    aRoles -= 1;
                    oRoles -= 1;
                }

                //前台棋子总数之间的分数抵消
                int aRolesFront = hasAdvenceDictFront[role];
                int oRolesFront = hasOpponentDictFront[role];
                int azRolesFront = hasAdvenceDictFront[PieceScp.ROLE.ZHADAN];
                int ozRolesFront = hasOpponentDictFront[PieceScp.ROLE.ZHADAN];
                min = Mathf.Min(aRolesFront, oRolesFront);
                for (int ii = 0; ii < min; ii++) {
                    aRolesFront -= 1;
                    oRolesFront -= 1;
                }

                //棋子数目的分数缺陷
                //棋子减弱可以让非同归于尽炸弹陪葬(必然有炸弹，否则无法同归于尽)
                int lessLevel = aRoles;
                // Each leftover piece of this rank is then matched against one of the other side's
                // ZHADAN while any remain. Continuing the example, an opponent with 1 ZHADAN
                // cancels camp's last SILING, and that ZHADAN is no longer available for lower
                // ranks because the reduced ZHADAN counts are written back each round.
                int lessLevelOpo = oRoles;
                for (int ii = 0; ii < lessLevel; ii++) {
                    if (ozRoles > 0) {
                        aRoles -= 1;
                        ozRoles -= 1;
                    }
                }
                for (int ii = 0; ii < lessLevelOpo; ii++) {
                    if (azRoles > 0) {
                        oRoles -= 1;
                        azRoles -= 1;
                    }
                }

                //备选棋子数目为最终减少的数目
                hasAdvenceDict[role] = aRoles;
                hasOpponentDict[role] = oRoles;
                hasAdvenceDict[PieceScp.ROLE.ZHADAN] = azRoles;
                hasOpponentDict[PieceScp.ROLE.ZHADAN] = ozRoles;

                //考虑前台棋子数问题
                //棋子数目的分数缺陷
                //棋子减弱可以让非同归于尽炸弹陪葬(必然有炸弹，否则无法同归于尽)
                int lessLevelFront = aRolesFront;
                int lessLevelOpoFront = oRolesFront;
                for (int ii = 0; ii < lessLevelFront; ii++) {
                    if (ozRolesFront > 0) {
                        aRolesFront -= 1;
                        ozRolesFront -= 1;
                    }
                }
                for (int ii = 0; ii < lessLevelOpoFront; ii++) {
                    if (azRolesFront > 0) {
                        oRolesFront -= 1;
                        azRolesFront -= 1;
                    }
                }

                //备选棋子数目为最终减少的数目
                hasAdvenceDictFront[role] = aRolesFront;
                hasOpponentDictFront[role] = oRolesFront;
                hasAdvenceDictFront[PieceScp.ROLE.ZHADAN] = azRolesFront;
                hasOpponentDictFront[PieceScp.ROLE.ZHADAN] = ozRolesFront;
            }

            //最后综合两者
            int sumOfAI = 0;
            // Sum of leftover ranks plus unspent ZHADAN, DILEI and the JUNQI weight, for each
            // side.
            int sumOfBoard = 0;
            foreach(var role in roleList) {
                sumOfAI += hasAdvenceDict[role];
                sumOfBoard += hasOpponentDict[role];
            }
            //特殊处理：炸弹、地雷、军旗
            sumOfAI += hasAdvenceDict[PieceScp.ROLE.ZHADAN];
            sumOfAI += hasAdvenceDict[PieceScp.ROLE.DILEI];
            sumOfAI += hasAdvenceDict[PieceScp.ROLE.JUNQI];
            sumOfBoard += hasOpponentDict[PieceScp.ROLE.ZHADAN];
            sumOfBoard += hasOpponentDict[PieceScp.ROLE.DILEI];
            sumOfBoard += hasOpponentDict[PieceScp.ROLE.JUNQI];

            int sumOfAIFront = 0;
            int sumOfBoardFront = 0;
            foreach (var role in roleList) {
                sumOfAIFront += hasAdvenceDictFront[role];
                sumOfBoardFront += hasOpponentDictFront[role];
            }
            sumOfAIFront += hasAdvenceDictFront[PieceScp.ROLE.ZHADAN];
            sumOfAIFront += hasAdvenceDictFront[PieceScp.ROLE.DILEI];
            sumOfBoardFront += hasOpponentDictFront[PieceScp.ROLE.ZHADAN];
            sumOfBoardFront += hasOpponentDictFront[PieceScp.ROLE.DILEI];

            // Positive favours camp; DividePieceAction uses the sign to turn DRAW actions into
            // KILL or TAIL.
            return sumOfAI - sumOfBoard;
        }

        //按照下一次棋盘评估的估计方法（预估方法也属于棋盘评估，棋盘评估和翻棋概率无关，只有action是否吃子、是否翻棋有关）
        public Tuple<float, PieceAction.ID2> EvaluatePieceAction(PieceAction pieceAction) {

            // Scores one candidate action and labels it with an ID2 category by playing it on this
            // board and undoing it before returning. Anything but a MOVE is labelled ROLL with
            // score 0. For a MOVE it compares enemy reach and the mover's reach before and after,
            // then takes the first matching category in a fixed order: repeats, same-role trade,
            // capture, protection, ABDICATE, DISCARD, attack, occupying a square, escape,
            // otherwise OTHER.
            if (pieceAction.id != PieceAction.ID.MOVE) {
                return new Tuple<float, PieceAction.ID2>(0.0f, PieceAction.ID2.ROLL);
            }

            //获取棋子移动之前的信息
            int rowFrom = (int)pieceAction.move.x;
            // The source square must hold the mover, whose camp decides which side is the enemy.
            int colFrom = (int)pieceAction.move.y;
            int rowTo = (int)pieceAction.move.z;
            int colTo = (int)pieceAction.move.w;
            VirtualPiece pieceFrom = this.pieces[rowFrom, colFrom];
            VirtualPiece pieceTo = this.pieces[rowTo, colTo];
            PieceScp.CAMP camp = pieceFrom.camp;
            PieceScp.CAMP campOpp = camp == PieceScp.CAMP.RED ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            PieceScp.ROLE role = pieceFrom.role;
            ChessBoardScp.ENCAMPMENT encampFrom = ChessBoardScp.GetEncampment(rowFrom, colFrom);
            ChessBoardScp.ENCAMPMENT encampTo = ChessBoardScp.GetEncampment(rowTo, colTo);

            //获取对手棋子的信息
            Dictionary<string, Tuple<Vector2Int, int>> posRouteDictFrom = this.SearchAllRoute(rowFrom, colFrom);
            // Enemy reach before the move: for each square, the closest face-up enemy and its
            // count.
            Dictionary<string, Triple<Vector2Int, Vector2Int, int>> posKillDictFrom = this.SearchLatestRoute(campOpp);
            //用来判断是否可以变换场地
            bool isTransfer = false;
            // isTransfer holds when the mover stands on an XINGYIN or XIEZUO square and an own
            // neighbour is at most two enemy steps away.
            if (encampFrom == ChessBoardScp.ENCAMPMENT.XINGYIN || encampFrom == ChessBoardScp.ENCAMPMENT.XIEZUO) {
                //先寻找附近的己方棋子，再判断对手棋子到该位置距离是否不超过2，如果是，说明对手能够恰好打到
                foreach (Vector2 vec in ChessBoardScp.GetNeighbour(rowFrom, colFrom)) {
                    int rowNeighbour = (int)vec.x;
                    int colNeighbour = (int)vec.y;
                    VirtualPiece pieceNeighbour = this.pieces[rowNeighbour, colNeighbour];
                    if (pieceNeighbour != null && pieceNeighbour.camp == camp) {
                        int row = (int)pieceNeighbour.rowCol.x;
                        int col = (int)pieceNeighbour.rowCol.y;
                        string posKey = PieceScp.GetKey(row, col);
                        int step = posKillDictFrom.ContainsKey(posKey) ? posKillDictFrom[posKey].T3 : int.MaxValue;
                        if (step <= 2) {
                            isTransfer = true;
                            break;
                        }
                    }
                }
            }

            //放置自己的移动，后计算当前动作到达的点位对手棋子的情况
            this.ActionPiece(pieceAction);
            // pieceGoal is null exactly when the move ended in mutual destruction, since every
            // other move leaves the mover on the target.
            VirtualPiece pieceGoal = this.pieces[rowTo, colTo];
            Dictionary<string, Tuple<Vector2Int, int>> posRouteDictGoal = this.SearchAllRoute(rowTo, colTo);
            Dictionary<string, Triple<PieceScp.ROLE, int, int>> posKillDictGoal = new Dictionary<string, Triple<PieceScp.ROLE, int, int>>();
            // posKillDictGoal collects face-up enemies the mover gets closer to, with counts from
            // the old and new square. Unreachable counts are int.MaxValue, so an enemy that
            // becomes reachable counts as closer.
            foreach (VirtualPiece virtualPiece in this.PieceIter(campOpp, PieceScp.STATUS.FRONT)) {
                int row = (int)virtualPiece.rowCol.x;
                int col = (int)virtualPiece.rowCol.y;
                string posKey = PieceScp.GetKey(row, col);
                int stepFrom = posRouteDictFrom.ContainsKey(posKey) ? posRouteDictFrom[posKey].T2 : int.MaxValue;
                int stepGoal = posRouteDictGoal.ContainsKey(posKey) ? posRouteDictGoal[posKey].T2 : int.MaxValue;

                //会增加被吃的分数
                if (stepGoal < stepFrom) {
                    posKillDictGoal[posKey] = new Triple<PieceScp.ROLE, int, int>(virtualPiece.role, stepFrom, stepGoal);
                }
            }

            //求出移动之后对方棋子到达自己棋子的情况
            Dictionary<string, Triple<Vector2Int, Vector2Int, int>> posKillDictGoalTo = this.SearchLatestRoute(campOpp);
            // Enemy reach recomputed after the move, used by the protection and DISCARD tests and
            // the escape score.
            Dictionary<string, Triple<PieceScp.ROLE, int, int>> vKilledDict = new Dictionary<string, Triple<PieceScp.ROLE, int, int>>();
            // vKilledDict collects own face-up pieces, other than the mover, that the enemy
            // reached in one step or less before and reaches in more steps after.
            foreach (VirtualPiece virtualPiece in this.PieceIter(camp, PieceScp.STATUS.FRONT)) {
                //移除自身
                int rowFrom1 = (int)virtualPiece.rowCol.x;
                int colFrom1 = (int)virtualPiece.rowCol.y;
                if (rowFrom1 == rowTo && colFrom1 == colTo) {
                    continue;
                }
                string posKey = PieceScp.GetKey(rowFrom1, colFrom1);

                //移动之前对方到达的步数
                int stepFrom = posKillDictFrom.ContainsKey(posKey) ? posKillDictFrom[posKey].T3 : int.MaxValue;

                //移动之后对方到达的步数
                int stepTo = posKillDictGoalTo.ContainsKey(posKey) ? posKillDictGoalTo[posKey].T3 : int.MaxValue;

                //原本会被吃掉，移动之后变远了（保护了自己的棋子）
                if (stepFrom <= 1 && stepTo > stepFrom) {
                    vKilledDict[posKey] = new Triple<PieceScp.ROLE, int, int>(virtualPiece.role, stepFrom, stepTo);
                }
            }

            //移动之后，如果目标位置会被对方一步吃掉，则说明这一步是送子
            bool isDiscard = false;
            // isDiscard holds when the mover, if not a ZHADAN, survives on the target and the
            // enemy now reaches it in exactly one step, fewer than it needed for the mover's old
            // square.
            if (this.pieces[rowTo, colTo] != null && role != PieceScp.ROLE.ZHADAN) {
                string keyFrom = PieceScp.GetKey(rowFrom, colFrom);
                string keyGoal = PieceScp.GetKey(rowTo, colTo);
                int stepFrom = posKillDictFrom.ContainsKey(keyFrom) ? posKillDictFrom[keyFrom].T3 : int.MaxValue;
                int stepGoal = posKillDictGoalTo.ContainsKey(keyGoal) ? posKillDictGoalTo[keyGoal].T3 : int.MaxValue;
                if (stepGoal < stepFrom && stepGoal == 1) {
                    isDiscard = true;
                }
            }

            //按照评估新一步棋子的情况进行可能的打分
            float pieceScore = 0.0f;
            PieceAction.ID2 eval = PieceAction.ID2.OTHER;

            //重复走两步以上则认为是废棋
            if (this.GetPieceActionCount(pieceAction) == 2) {
                // The queue holds actions recorded before this call; an action already seen twice
                // gets the plain position value, and three or more times makes it DISCARD, which
                // DividePieceAction drops.
                eval = PieceAction.ID2.OTHER;
                pieceScore = this.EvaluateSituation(camp);
            } else if (this.GetPieceActionCount(pieceAction) >= 3) {
                eval = PieceAction.ID2.DISCARD;
                pieceScore = this.EvaluateSituation(camp);
            }
            else if (pieceGoal == null && role == pieceTo.role) {
                //获取action之前通路中的最近的棋子
                string keyFrom = PieceScp.GetKey(rowFrom, colFrom);
                // Same-role trade. If an enemy reached the old square in one step and the piece
                // now on that attacker's square differs in role from the mover, it counts as KILL
                // worth the taken piece; otherwise DRAW worth own price minus the taken piece's
                // price.
                if (posKillDictFrom.ContainsKey(keyFrom) && posKillDictFrom[keyFrom].T3 <= 1) {
                    int row = posKillDictFrom[keyFrom].T1.x;
                    int col = posKillDictFrom[keyFrom].T1.y;
                    if (this.pieces[row, col] != null && role != this.pieces[row, col].role) {
                        eval = PieceAction.ID2.KILL;
                        PieceScp.ROLE attackRole = pieceTo.role;
                        pieceScore = this.CalPieceScore(campOpp, attackRole);
                    } else {
                        eval = PieceAction.ID2.DRAW;
                        PieceScp.ROLE killRole = pieceTo.role;
                        pieceScore = this.CalPieceScore(camp, role) - this.CalPieceScore(campOpp, killRole);
                    }
                }
                else {
                    eval = PieceAction.ID2.DRAW;
                    PieceScp.ROLE killRole = pieceTo.role;
                    pieceScore = this.CalPieceScore(camp, role) - this.CalPieceScore(campOpp, killRole);
                }
            }
            else if (pieceTo != null) {
                // A capture or a ZHADAN exchange is worth the taken piece's price.
                eval = PieceAction.ID2.KILL;
                PieceScp.ROLE attackRole = pieceTo.role;
                pieceScore = this.CalPieceScore(campOpp, attackRole);
            }
            else if (vKilledDict.Count > 0) {
                eval = PieceAction.ID2.PROTECT;
                foreach (var kvPair in vKilledDict) {
                    PieceScp.ROLE otherRole = kvPair.Value.T1;
                    int stepFrom = kvPair.Value.T2;
                    int stepTo = kvPair.Value.T3;
                    // Each shielded piece adds its price times 1 − 1/stepTo, so a threat pushed
                    // from one step to two is worth half the price and one removed entirely almost
                    // all of it.
                    float wGood = 1.0f - 1.0f / stepTo ;
                    pieceScore += this.CalPieceScore(camp, otherRole) * wGood;
                }
            }
            else if (isTransfer) {
                // Moving off the XINGYIN or XIEZUO square while a neighbour is threatened costs
                // the mover's own price.
                eval = PieceAction.ID2.ABDICATE;
                pieceScore = -1.0f * this.CalPieceScore(camp, role);
            }
            else if (isDiscard) {
                eval = PieceAction.ID2.DISCARD;
                pieceScore = -1.0f * this.CalPieceScore(camp, role);
            }
            else if (posKillDictGoal.Count > 0) {
                // Each enemy brought closer adds its price divided by the new count; an enemy two
                // steps away adds half its price.
                eval = PieceAction.ID2.ATTACK;
                foreach (var kvPair in posKillDictGoal) {
                    PieceScp.ROLE otherRole = kvPair.Value.T1;
                    int stepFrom = kvPair.Value.T2;
                    int stepTo = kvPair.Value.T3;
                    float wGood = 1.0f / stepTo;
                    pieceScore += this.CalPieceScore(campOpp, otherRole) * wGood;
                }
            }
            //先后顺序待议
            else if (encampFrom != ChessBoardScp.ENCAMPMENT.XINGYIN && encampTo == ChessBoardScp.ENCAMPMENT.XINGYIN) {
                // Moving onto an XINGYIN square scores 4 and onto an XIEZUO square 3, read from
                // table cells [2,1] and [0,1].
                eval = PieceAction.ID2.OCCUPY;
                pieceScore = encampmentScore[2, 1];
            }
            else if (encampFrom != ChessBoardScp.ENCAMPMENT.XIEZUO && encampTo == ChessBoardScp.ENCAMPMENT.XIEZUO) {
                eval = PieceAction.ID2.OCCUPY;
                pieceScore = encampmentScore[0, 1];
            }
            //放在被杀威胁区域中的情况
            else if (posKillDictFrom.ContainsKey(PieceScp.GetKey(rowFrom, colFrom)) && posKillDictFrom[PieceScp.GetKey(rowFrom, colFrom)].T3 <= 2) {
                // Escape applies when an enemy reached the old square within two steps. It turns
                // into OTHER with the position value when the new square is reached in fewer
                // steps, or when the nearest threat to the new square is no farther away in
                // straight-line distance than the old threat was.
                eval = PieceAction.ID2.ESCAPE;
                float pieceScore1 = this.CalPieceScore(camp, role);
                int stepFrom = posKillDictFrom[PieceScp.GetKey(rowFrom, colFrom)].T3;
                int stepGoal = posKillDictGoalTo.ContainsKey(PieceScp.GetKey(rowTo, colTo)) ? posKillDictGoalTo[PieceScp.GetKey(rowTo, colTo)].T3 : int.MaxValue;
                float xy = Vector2Int.Distance(posKillDictFrom[PieceScp.GetKey(rowFrom, colFrom)].T1, posKillDictFrom[PieceScp.GetKey(rowFrom, colFrom)].T2);
                float xy2 = posKillDictGoalTo.ContainsKey(PieceScp.GetKey(rowTo, colTo)) ? Vector2Int.Distance(posKillDictGoalTo[PieceScp.GetKey(rowTo, colTo)].T1, posKillDictGoalTo[PieceScp.GetKey(rowTo, colTo)].T2) : float.MaxValue;

                //逃跑之后更容易被对方吃掉
                if (stepGoal < stepFrom) {
                    eval = PieceAction.ID2.OTHER;
                    pieceScore = this.EvaluateSituation(camp);
                }
                //棋子移动威胁更大的情况
                else if (xy2 <= xy) {
                    eval = PieceAction.ID2.OTHER;
                    pieceScore = this.EvaluateSituation(camp);                
                }
                else {
                    // Otherwise the escape is worth the mover's price times 1 − 1/stepGoal, plus
                    // 0.1 of each adjacent own piece's price and 0.1 per adjacent empty square.
                    // Example: stepGoal 2, price 5, one own neighbour priced 3 and two empty
                    // neighbours give 2.5 + 0.3 + 0.2 = 3.0.
                    float wRisk = 1.0f - 1.0f/stepGoal;
                    pieceScore += pieceScore1 * wRisk;
                    List<Vector2> pieceList = ChessBoardScp.GetNeighbour(rowTo, colTo);
                    foreach(var vec in pieceList) {
                        int row = (int)vec.x;
                        int col = (int)vec.y;
                        VirtualPiece pieceItem = this.pieces[row, col];
                        ChessBoardScp.ENCAMPMENT encamp0 = ChessBoardScp.GetEncampment(row, col);
                        if (pieceItem != null && pieceItem.camp == camp) {
                            pieceScore += 0.1f * this.CalPieceScore(camp, pieceItem.role);
                        } else {
                            if (pieceItem == null && (encamp0 == ChessBoardScp.ENCAMPMENT.XINGYIN || encamp0 == ChessBoardScp.ENCAMPMENT.XIEZUO)) {
                                pieceScore += 0.1f;
                            } else if (pieceItem == null) {
                                pieceScore += 0.1f;
                            }
                        }
                    }
                }
            }
            //暂定为其他地方
            else {
                eval = PieceAction.ID2.OTHER;
                pieceScore = this.EvaluateSituation(camp);
            }

            //撤回本次移动棋子
            this.BackPice();
            // The move is undone on every path before returning, leaving the board and its scores
            // as on entry.
            return new Tuple<float, PieceAction.ID2>(pieceScore, eval);
        }


        //棋盘评估函数
        public float EvaluateSituation(PieceScp.CAMP camp, bool debug = false) {
            // Scores the position for the AI whatever the camp argument: ten times the material
            // difference plus the position difference, AI minus player. Material 50 against 45 and
            // position 6 against 4 give 10·5 + 2 = 52.
            float sumOfScore = this.pieceAIScore - this.piecePlayerScore;
            float sumOfEncamp = this.encampmentAIScore - this.encampmentPlayerScore;
            return 10*sumOfScore + sumOfEncamp;
        }


        //随机生成一个棋盘上可行的动作（随机翻棋、随机移动棋子）
        public PieceAction RandomGenOnePieceAction(PieceScp.CAMP camp) {
            //注意：根据camp的属性分配棋子
            List<Vector2Int> pieceList = new List<Vector2Int>();

            //放置一个背面的棋子
            bool backAdd = false;
            // Candidates are the first face-down piece in row-major order, of either camp, and
            // every face-up piece of camp.
            foreach (var virtualPiece in this.PieceIter()) {
                int row = (int)virtualPiece.rowCol.x;
                int col = (int)virtualPiece.rowCol.y;
                if (virtualPiece.status == PieceScp.STATUS.BACK) {
                    if (!backAdd) {
                        pieceList.Add(new Vector2Int(row, col));
                        backAdd = true;
                    }
                }
                else if (virtualPiece.camp == camp) {
                    pieceList.Add(new Vector2Int(row, col));
                }
            }

            
            
            if (pieceList.Count > 0) {
                // A new generator is made on each call.
                System.Random random = new System.Random();

                //随便扔一个棋子，根据action来操作
                int index = random.Next(0, pieceList.Count);
                int row = pieceList[index].x;
                int col = pieceList[index].y;
                // A face-down choice yields its ROLL and a face-up one its moves; a chosen piece
                // with no moves makes the method return null even when others could move.
                List<PieceAction> pieceActionList = this.GenPieceAction(row, col);
                if (pieceActionList.Count > 0) {
                    int index2 = random.Next(0, pieceActionList.Count);
                    return pieceActionList[index2];
                }
            }

            return null;
        }


        //根据某个阵营，当前生成所有可能的棋盘移动的操作
        public List<PieceAction> GenPieceAction(PieceScp.CAMP camp, bool debug = false) {
            //用来决策棋面
            //注意：需要区别move的时候，需要加入一个值代表是否可以吃掉棋子

            List<PieceAction> rollPieceActionList = new List<PieceAction>();
            // Three lists are returned joined as captures, then plain moves, then at most one
            // flip, so a search that stops early has tried the captures first.
            List<PieceAction> favPieceActionList = new List<PieceAction>();
            List<PieceAction> pieceActionList = new List<PieceAction>();

            VirtualPiece[,] pieces2D = this.pieces;
            int numRow = pieces2D.GetLength(0);
            int numCol = pieces2D.GetLength(1);
            for (int ii = 0; ii < numRow; ii++) {
                for (int jj = 0; jj < numCol; jj++) {
                    VirtualPiece piece = pieces2D[ii, jj];
                    if (piece == null)
                        continue;

                    int row = (int)piece.rowCol.x;
                    int col = (int)piece.rowCol.y;
                    // Only the first face-down piece in row-major order, of either camp, gets a
                    // ROLL, and it is tagged with the requesting camp.
                    if (piece.status == PieceScp.STATUS.BACK) {

                        //一次动作只能翻一个棋子
                        if (rollPieceActionList.Count <= 0) {
                            PieceAction pieceAction = new PieceAction();
                            pieceAction.id = PieceAction.ID.ROLL;
                            pieceAction.camp = camp;
                            pieceAction.roll = new Vector2(row, col);
                            pieceAction.status = PieceScp.STATUS.BACK;
                            rollPieceActionList.Add(pieceAction);
                        }
                    }
                    else if (piece.camp == camp) {
                        foreach (Vector2 vec in this.SearchRoute(row, col)) {

                            //吃掉其他一方的棋子
                            int row1 = (int)vec.x;
                            int col1 = (int)vec.y;
                            PieceAction pieceAction = new PieceAction();
                            pieceAction.id = PieceAction.ID.MOVE;
                            pieceAction.camp = camp;
                            pieceAction.role = piece.role;
                            pieceAction.status = PieceScp.STATUS.FRONT;
                            pieceAction.move = new Vector4(row, col, row1, col1);
                            // A target that already holds a piece is a capture or trade and goes
                            // into the front group.
                            if (this.pieces[row1, col1] != null) {
                                favPieceActionList.Add(pieceAction);//吃子动作优良，移动动作次之
                            }
                            else {
                                pieceActionList.Add(pieceAction);//移动检查较少，应该后处理
                            }
                        }
                    }
                }
            }

            List<PieceAction> pieceActionListAll = new List<PieceAction>();
            pieceActionListAll.AddRange(favPieceActionList);
            pieceActionListAll.AddRange(pieceActionList);
            pieceActionListAll.AddRange(rollPieceActionList);
            return pieceActionListAll;
        }

        //生成某个位置对应起始节点的动作
        public List<PieceAction> GenPieceAction(int row, int col) {
            // Actions for one square: a ROLL for a face-down piece, its SearchRoute moves for a
            // face-up one, nothing for any other status. The square must hold a piece.
            List<PieceAction> pieceActionList = new List<PieceAction>();
            VirtualPiece piece = this.pieces[row, col];
            if (piece.status == PieceScp.STATUS.BACK) {
                PieceAction pieceAction1 = new PieceAction();
                pieceAction1.id = PieceAction.ID.ROLL;
                pieceAction1.camp = piece.camp;
                pieceAction1.roll = new Vector2(row, col);
                pieceActionList.Add(pieceAction1);
            }
            else if (piece.status == PieceScp.STATUS.FRONT) {
                foreach (Vector2 vec in this.SearchRoute(row, col)) {

                    //吃掉其他一方的棋子
                    int row1 = (int)vec.x;
                    int col1 = (int)vec.y;
                    PieceAction pieceAction1 = new PieceAction();
                    pieceAction1.id = PieceAction.ID.MOVE;
                    pieceAction1.camp = piece.camp;
                    pieceAction1.role = piece.role;
                    pieceAction1.move = new Vector4(row, col, row1, col1);
                    pieceActionList.Add(pieceAction1);
                }
            }
            return pieceActionList;
        }


        /// <summary>
        /// Capture-only actions for camp's face-up pieces, used at the last search level: captures
        /// of a different role first, same-role trades after them, and a pass at the end so the
        /// list is never empty.
        /// </summary>
        public List<PieceAction> GenKillPieceAction(PieceScp.CAMP camp, bool debug = false) {
            List<PieceAction> pieceActionList1 = new List<PieceAction>();
            List<PieceAction> pieceActionList2 = new List<PieceAction>();


            foreach (VirtualPiece virtualPiece1 in this.PieceIter(camp, PieceScp.STATUS.FRONT)) {
                int row = (int)virtualPiece1.rowCol.x;
                int col = (int)virtualPiece1.rowCol.y;

                //吃掉其他一方的棋子
                foreach (Vector2 vec in this.SearchRoute(row, col)) {
                    int row1 = (int)vec.x;
                    int col1 = (int)vec.y;
                    VirtualPiece virtualPiece2 = this.pieces[row1, col1];
                    if (virtualPiece2 != null) {
                        PieceAction pieceAction1 = new PieceAction();
                        pieceAction1.id = PieceAction.ID.MOVE;
                        pieceAction1.camp = camp;
                        pieceAction1.role = virtualPiece1.role;
                        pieceAction1.move = new Vector4(row, col, row1, col1);

                        if (virtualPiece1.role == virtualPiece2.role) {
                            pieceActionList2.Add(pieceAction1);
                        } else {
                            pieceActionList1.Add(pieceAction1);
                        }
                    }
                }
            }

            List<PieceAction> pieceActionListAll = new List<PieceAction>();
            pieceActionListAll.AddRange(pieceActionList1);
            pieceActionListAll.AddRange(pieceActionList2);

            //添加一个空步动作
            PieceAction action = new PieceAction();
            action.id = PieceAction.ID.NONE;
            pieceActionListAll.Add(action);

            return pieceActionListAll;
        }

        //生成能攻击到某个位置的所有动作
        public List<PieceAction> GenAttackPieceAction(int row, int col) {
            // For each face-up enemy of the piece on this square, finds a path to it with the
            // four-argument SearchRoute and adds a MOVE to the first square of that path. Enemies
            // with no path add nothing, and an empty square gives an empty list.
            List<PieceAction> pieceActionList = new List<PieceAction>();
            VirtualPiece virtualPiece1 = this.pieces[row, col];
            if (virtualPiece1 == null) {
                return pieceActionList;
            }
            PieceScp.CAMP camp1 = virtualPiece1.camp;
            PieceScp.CAMP camp2 = camp1 == PieceScp.CAMP.RED ? PieceScp.CAMP.BLUE : PieceScp.CAMP.RED;
            foreach (VirtualPiece virtualPiece2 in this.PieceIter(camp2, PieceScp.STATUS.FRONT)) {
                //检查临近区域的棋子是否可以返回到指定位置
                int row2 = (int)virtualPiece2.rowCol.x;
                int col2 = (int)virtualPiece2.rowCol.y;
                int row3 = (int)virtualPiece1.rowCol.x;
                int col3 = (int)virtualPiece1.rowCol.y;

                //只取路径的第一步
                List<Vector2> pieceMoveList = this.SearchRoute(row2, col2, row3, col3);
                if (pieceMoveList.Count > 0) {
                    Vector2 vec = pieceMoveList[0];
                    int row4 = (int)vec.x;
                    int col4 = (int)vec.y;
                    PieceAction pieceAction = new PieceAction();
                    pieceAction.id = PieceAction.ID.MOVE;
                    pieceAction.move = new Vector4(row2, col2, row4, col4);
                    pieceAction.camp = camp2;
                    pieceAction.role = virtualPiece2.role;
                    pieceAction.status = virtualPiece2.status;
                    pieceActionList.Add(pieceAction);
                }
            }
            return pieceActionList;
        }

        public Dictionary<PieceAction.ID2, List<PieceAction>> DividePieceAction(List<PieceAction> pieceActionList, PieceScp.CAMP camp) {
            //计算棋子优势
            float pieceAdvance = this.EvaluatePieceAdvantage(camp);

            //计算当前棋盘自身动作的性能
            Dictionary<PieceAction.ID2, List<PieceAction>> pieceActionDict = new Dictionary<PieceAction.ID2, List<PieceAction>>();
            // Sorts candidates into one list per ID2 value, every value present even when empty;
            // each action's eScoreOwn is set to its EvaluatePieceAction score.
            foreach (PieceAction.ID2 id2 in System.Enum.GetValues(typeof(PieceAction.ID2))) {
                pieceActionDict[id2] = new List<PieceAction>();
            }
            foreach (PieceAction pieceAction in pieceActionList) {

                //evaluate棋子动作，同时还要区分棋子动作的类型
                var tuple = this.EvaluatePieceAction(pieceAction);
                pieceAction.eScoreOwn = tuple.T1;
                pieceAction.eScoreOther = 0;
                PieceAction.ID2 id2 = tuple.T2;

                //杀棋子 VS 求和，判断优势是否可以（这里是按下一回合的相关预估）
                if (id2 == PieceAction.ID2.DRAW) {
                    // A DRAW becomes KILL when camp is ahead or level by EvaluatePieceAdvantage
                    // and TAIL when behind; DISCARD actions are left out.
                    if (pieceAdvance >= 0) {
                        id2 = PieceAction.ID2.KILL;
                    }
                    else {
                        id2 = PieceAction.ID2.TAIL;
                    }
                }

                if (id2 == PieceAction.ID2.DISCARD) {
                    continue;
                }
                else {
                    pieceActionDict[id2].Add(pieceAction);
                }
            }

            //排序之后反转一次，分数高的在前
            foreach (PieceAction.ID2 id2 in System.Enum.GetValues(typeof(PieceAction.ID2))) {
                // The order rests on PieceAction's own comparison; Sort followed by Reverse yields
                // its descending order.
                pieceActionDict[id2].Sort();
                pieceActionDict[id2].Reverse();
            }

            return pieceActionDict;
        }


        public List<PieceAction> CombinePieceAction(Dictionary<PieceAction.ID2, List<PieceAction>> pieceActionDict) {

            //按照权重进行综合排序，每一层情况轮流取值
            List<PieceAction> pieceActionList = new List<PieceAction>();
            // Merges the per-category lists: all KILL actions first, then one action from each
            // category per round in enum order, skipping NONE and TAIL, until a round adds
            // nothing, and finally all TAIL actions. Lists A = [a1, a2] and B = [b1] come out as
            // a1, b1, a2.
            Dictionary<PieceAction.ID2, int> idToRec = new Dictionary<PieceAction.ID2, int>();//记录当前遍历了的棋子的次数
            foreach (PieceAction.ID2 vId in System.Enum.GetValues(typeof(PieceAction.ID2))) {
                // Starts at −1 so the first increment reads index 0.
                idToRec[vId] = -1;
            }
            bool noneAdd = false;

            //杀棋子的动作全部排在最前面
            foreach (PieceAction pieceAction in pieceActionDict[PieceAction.ID2.KILL]) {
                pieceActionList.Add(pieceAction);
            }

            //轮流从各个类型中取值
            while (!noneAdd) {
                noneAdd = true;
                foreach (PieceAction.ID2 vId in System.Enum.GetValues(typeof(PieceAction.ID2))) {
                    if (vId == PieceAction.ID2.NONE) {
                        continue;
                    }
                    if (vId == PieceAction.ID2.TAIL) {
                        continue;
                    }
                    idToRec[vId] += 1;
                    int rec = idToRec[vId];
                    if (rec < pieceActionDict[vId].Count) {
                        pieceActionList.Add(pieceActionDict[vId][rec]);
                        noneAdd = false;
                    }
                }
            }

            //最后加上tail
            foreach (PieceAction pieceAction in pieceActionDict[PieceAction.ID2.TAIL]) {
                pieceActionList.Add(pieceAction);
            }

            return pieceActionList;
        }


        //选取可适当可以翻的棋子
        public PieceAction SelectPieceRoll(PieceScp.CAMP camp) {

            //按照优先级对反面的棋子分类
            List<VirtualPiece> fengpanEncampFirst = new List<VirtualPiece>();           //仙椅旁且没有邻居的反面棋子
            // Picks a face-down piece for camp to flip. Face-down pieces next to camp's face-up
            // pieces on XINGYIN or XIEZUO squares go into three groups, and all face-down pieces
            // go into three more by row and face-up neighbours. A random member of the first
            // non-empty group is taken, in the order First, 0Sec, 0Encamp, 1Sec, 1Encamp, Other. A
            // piece enters a group once per qualifying neighbour, raising its odds; with no
            // candidate a pass is returned.
            List<VirtualPiece> fengpan0EncampSec = new List<VirtualPiece>();            //仙椅旁且附近没有空营地的反面棋子
            List<VirtualPiece> fengpan1EncampSec = new List<VirtualPiece>();            //仙椅旁且附近有空营地的反面棋子
            List<VirtualPiece> fengpan0Encamp = new List<VirtualPiece>();               //周围没有正面棋子的反面棋子
            List<VirtualPiece> fengpan1Encamp = new List<VirtualPiece>();               //周围有正面棋子的反面棋子
            List<VirtualPiece> fengpanEncampOther = new List<VirtualPiece>();           //首尾行的反面棋子
            foreach (VirtualPiece virtualPiece in this.PieceIter()) {

                //获取棋子的属性
                int row = (int)virtualPiece.rowCol.x;
                int col = (int)virtualPiece.rowCol.y;
                ChessBoardScp.ENCAMPMENT encampment = ChessBoardScp.GetEncampment(row, col);
                // Rows 0 and 11 are the end rows; face-down pieces there fall into the last group.
                bool isInnerRow = true;
                if (row == 0 || row == 11) {
                    isInnerRow = false;
                }


                if (virtualPiece.camp == camp && virtualPiece.status == PieceScp.STATUS.FRONT) {

                    if (encampment == ChessBoardScp.ENCAMPMENT.XINGYIN || encampment == ChessBoardScp.ENCAMPMENT.XIEZUO) {

                        //特殊的，如果周围有反面的棋子，则优先翻这些棋子
                        foreach (Vector2 vec in ChessBoardScp.GetNeighbour(row, col)) {
                            int row1 = (int)vec.x;
                            int col1 = (int)vec.y;
                            VirtualPiece virtualPiece1 = this.pieces[row1, col1];
                            if (virtualPiece1 != null && virtualPiece1.status == PieceScp.STATUS.BACK) {
                                List<Vector2> nfNeighbourList = ChessBoardScp.GetNeighbour(row1, col1);

                                if (nfNeighbourList.Count <= 0) {
                                    fengpanEncampFirst.Add(virtualPiece1);
                                    continue;
                                }

                                // isValid holds when the face-down piece touches an empty XINGYIN
                                // or XIEZUO square.
                                bool isValid = false;
                                foreach (Vector2 vec1 in nfNeighbourList) { 
                                    int row2 = (int)vec1.x;
                                    int col2 = (int)vec1.y;
                                    ChessBoardScp.ENCAMPMENT nfEncampment = ChessBoardScp.GetEncampment(row2, col2);
                                    VirtualPiece nfPiece = this.pieces[row2, col2];
                                    if (nfPiece == null) {
                                        if (nfEncampment == ChessBoardScp.ENCAMPMENT.XINGYIN || nfEncampment == ChessBoardScp.ENCAMPMENT.XIEZUO) {
                                            isValid = true;
                                        }
                                    }
                                }

                                if (!isValid) {
                                    fengpan0EncampSec.Add(virtualPiece1);
                                } else { 
                                    fengpan1EncampSec.Add(virtualPiece1);
                                }
                            }
                        }
                        // These face-up pieces need no further check in this loop.
                        continue;
                    }
                }

                //检查翻棋周围方位
                if (virtualPiece.status == PieceScp.STATUS.BACK) {
                    // isFengpan holds when no neighbour of either camp is face-up.
                    bool isFengpan = true;
                    foreach (Vector2 vec in ChessBoardScp.GetNeighbour(row, col)) {
                        int row1 = (int)vec.x;
                        int col1 = (int)vec.y;
                        VirtualPiece virtualPiece1 = this.pieces[row1, col1];
                        if (virtualPiece1 != null && virtualPiece1.status == PieceScp.STATUS.FRONT) {
                            isFengpan = false;
                            break;
                        }
                    }

                    if (isFengpan && isInnerRow) {
                        fengpan0Encamp.Add(virtualPiece);
                    }
                    else if (isInnerRow) {
                        fengpan1Encamp.Add(virtualPiece);
                    } else {
                        fengpanEncampOther.Add(virtualPiece);
                    }
                }
            }


            //返回
            PieceAction pieceAction = new PieceAction();
            pieceAction.id = PieceAction.ID.NONE;
            pieceAction.camp = camp;
            // A new generator is made on each call.
            System.Random random1 = new System.Random();
            if (fengpanEncampFirst.Count > 0) {
                int index = random1.Next(0, fengpanEncampFirst.Count);
                VirtualPiece virtualPiece = fengpanEncampFirst[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = virtualPiece.rowCol;
            }
            else if (fengpan0EncampSec.Count > 0) {
                int index = random1.Next(0, fengpan0EncampSec.Count);
                VirtualPiece virtualPiece = fengpan0EncampSec[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = virtualPiece.rowCol;
            }
            else if (fengpan0Encamp.Count > 0) {
                int index = random1.Next(0, fengpan0Encamp.Count);
                VirtualPiece virtualPiece = fengpan0Encamp[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = virtualPiece.rowCol;
            }
            else if (fengpan1EncampSec.Count > 0) {
                int index = random1.Next(0, fengpan1EncampSec.Count);
                VirtualPiece virtualPiece = fengpan1EncampSec[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = virtualPiece.rowCol;
            }
            else if (fengpan1Encamp.Count > 0) {
                int index = random1.Next(0, fengpan1Encamp.Count);
                VirtualPiece virtualPiece = fengpan1Encamp[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = virtualPiece.rowCol;
            }
            else if (fengpanEncampOther.Count > 0) {
                int index = random1.Next(0, fengpanEncampOther.Count);
                VirtualPiece virtualPiece = fengpanEncampOther[index];
                pieceAction.id = PieceAction.ID.ROLL;
                pieceAction.roll = virtualPiece.rowCol;
            }

            return pieceAction;
        }

        //获取各种类型的统计数据
        public Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, Dictionary<PieceScp.STATUS, int>>> GetStatistic() {
            // Per camp, role and status: FRONT and BACK are counted from the board and DEAD is the
            // total minus both. A total of 3 GONGBING with one face-up and one face-down gives
            // FRONT 1, BACK 1, DEAD 1. Every on-board piece's camp and role must appear in
            // pieceTotleNum.
            var statisticDict = new Dictionary<PieceScp.CAMP, Dictionary<PieceScp.ROLE, Dictionary<PieceScp.STATUS, int>>>();
            foreach(var keyVal in this.pieceTotleNum) {
                var camp = keyVal.Key;
                var pieceItem = keyVal.Value;
                foreach(var keyVal1 in pieceItem) {
                    var role = keyVal1.Key;
                    var num = keyVal1.Value;

                    //构建表格
                    if (!statisticDict.ContainsKey(camp)) {
                        statisticDict[camp] = new Dictionary<PieceScp.ROLE, Dictionary<PieceScp.STATUS, int>>();
                    }
                    if (!statisticDict[camp].ContainsKey(role)) {
                        statisticDict[camp][role] = new Dictionary<PieceScp.STATUS, int>();
                    }
                    statisticDict[camp][role][PieceScp.STATUS.FRONT] = 0;
                    statisticDict[camp][role][PieceScp.STATUS.BACK] = 0;
                    statisticDict[camp][role][PieceScp.STATUS.DEAD] = num;
                }
            }

            foreach(var piece in this.PieceIter()){
                var camp = piece.camp;
                var status = piece.status;
                var role = piece.role;
                statisticDict[camp][role][status] += 1;
                statisticDict[camp][role][PieceScp.STATUS.DEAD] -= 1;
            }

            return statisticDict;
        }

        //显示整个棋盘信息
        public override string ToString() {
            // Writes the format the string constructor reads: pieces joined by ';', then player
            // camp, AI camp and the five counters, all separated by '|'. Totals, the action queue
            // and undo history are left out.
            List<string> pieceStrList = new List<string>();
            foreach (VirtualPiece piece in this.PieceIter()) {
                pieceStrList.Add(piece.ToString());
            }

            string campPlayerStr = this.campPlayer.ToString();
            string campAIStr = this.campAI.ToString();
            return $"{string.Join(";", pieceStrList.ToArray())}|{campPlayerStr}|{campAIStr}|{this.bianshengCntRed}|{this.bianshengCntBlue}|{this.rangziCntRed}|{this.rangziCntBlue}|{this.undoCntPlayer}";
        }
    }

}
