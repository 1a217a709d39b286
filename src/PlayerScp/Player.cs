/*
 * One side of the game: it keeps its camp, runs the computer search and turns board clicks into
 * commands on ChessBoardScp. OnClick takes a VirtualChessBoard snapshot and acts on what is at the
 * square. A face-down piece is rolled. An own face-up piece becomes selected and outlined. An
 * enemy piece or an empty square becomes the target of the selected piece when IsRoutePass allows
 * it and, for attacks, Compare is not negative. Each completed action clears the selection and
 * calls TurnPlayer.
 */
using UnityEngine;
using AIScp;
using ToolsScp;

namespace PlayerScp
{
    public class Player
    {
        //Scripts
        Transform chessBoard;
        ChessBoardScp chessBoardScp;

        //状态变量
        //各方信息
        PieceScp.CAMP camp;
        STATUS status;

        //客户端操作
        Transform pieceChoosed;

        AI ai;
        public enum STATUS
        {
            THINKING,
            TURNPIECE,
            CHOOSEPIECE,
            MOVEPIECE
        }
        public Player(Transform _chessBoard, PieceScp.CAMP _camp)
        {
            chessBoard = _chessBoard;
            chessBoardScp = chessBoard.GetComponent<ChessBoardScp>();
            camp = _camp;
            status = STATUS.THINKING;
        }
        public PieceAction AIRun(VirtualChessBoard vChessBoard,int threadNum)
        {
            // A new AI is built on every call and kept in ai, so AIEffect reads from the most
            // recent run and needs AIRun to have been called first.
            ai = new AI(vChessBoard, camp);
            return ai.NextStep(threadNum);
        }
        public Tuple<int,int> AIEffect(int idx)
        {
            return ai.GetPieceActionUsage(idx);
        }
        public PieceScp.CAMP GetCamp() { return camp; }
        public VirtualPiece GetChoosedPiece()
        {
            if (pieceChoosed != null)
            {
                var c = pieceChoosed.GetComponent<PieceScp>();
                PieceScp.CAMP camp = c.GetCamp();
                PieceScp.ROLE role = c.GetRole();
                PieceScp.STATUS status = c.GetStatus();
                Vector2 rowCol = c.GetRowCol();
                // The returned VirtualPiece is built fresh from the selected piece's current
                // values, and the result is null when nothing is selected.
                return new VirtualPiece(camp, role, status, rowCol);
            }
            else
            {
                return null;
            }
        }
        public void ClearClick() { pieceChoosed = null; }
        public void OnClick(int row, int col)
        {
            // The snapshot is taken before the checks, so Compare and IsRoutePass see the board as
            // it was at the click.
            VirtualChessBoard vChessBoard = VirtualChessBoard.Create(chessBoardScp);
            Transform clickPieceTrans = chessBoardScp.GetPiece(row, col);
            ChessBoardScp.ENCAMPMENT encamp= ChessBoardScp.GetEncampment(row, col);
            if (clickPieceTrans != null)
            {
                PieceScp clickPieceScp = clickPieceTrans.GetComponent<PieceScp>();
                PieceScp.CAMP campTo = clickPieceScp.GetCamp();
                PieceScp.ROLE roleTo = clickPieceScp.GetRole();
                PieceScp.STATUS statusTo = clickPieceScp.GetStatus();

                switch (statusTo)
                {
                    case PieceScp.STATUS.BACK:
                        // Rolling uses up the turn and drops any selection.
                        chessBoardScp.RollPiece(row, col);
                        this.pieceChoosed = null;
                        chessBoardScp.TurnPlayer();
                        break;
                    case PieceScp.STATUS.ROLLING:
                        // Clicking a piece that is still turning drops the selection without
                        // passing the turn.
                        this.pieceChoosed = null;
                        break;
                    case PieceScp.STATUS.FRONT:
                        if (campTo == camp)//点击阵营与自己一致
                        {
                            chessBoardScp.AddOutline(row, col);
                            chessBoardScp.ZoomOutline(row, col, true);
                            // Selecting another own piece replaces the current selection.
                            this.pieceChoosed = clickPieceTrans;
                        }
                        else
                        {
                            if (pieceChoosed != null)
                            {
                                var pieceChoosedScp = pieceChoosed.GetComponent<PieceScp>();
                                int rowPiece = (int)pieceChoosedScp.GetRowCol().x;
                                int colPiece = (int)pieceChoosedScp.GetRowCol().y;
                                VirtualPiece pieceFrom = vChessBoard.pieces[rowPiece, colPiece];
                                VirtualPiece pieceTo = vChessBoard.pieces[row, col];
                                int attackRes = PieceScp.Compare(vChessBoard, pieceFrom, pieceTo);
                                // Both conditions must hold. A draw (0) still moves and is passed
                                // on to MovePiece, and a failed attempt keeps the selection so
                                // another target can be picked. Clicking an enemy piece with
                                // nothing selected does nothing.
                                if (vChessBoard.IsRoutePass(rowPiece, colPiece, row, col) && attackRes >= 0)
                                {
                                    chessBoardScp.MovePiece(rowPiece, colPiece, row, col, attackRes);
                                    pieceChoosed = null;
                                    chessBoardScp.TurnPlayer();
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            else//Empty
            {
                if (pieceChoosed != null)
                {
                    PieceScp pieceChoosedScp = pieceChoosed.GetComponent<PieceScp>();
                    int rowPiece = (int)pieceChoosedScp.GetRowCol().x;
                    int colPiece = (int)pieceChoosedScp.GetRowCol().y;
                    if (vChessBoard.IsRoutePass(rowPiece, colPiece, row, col))
                    {
                        // -1 is passed as the attack result when the target square is empty.
                        chessBoardScp.MovePiece(rowPiece, colPiece, row, col, -1);
                        pieceChoosed = null;
                        chessBoardScp.TurnPlayer();
                    }
                }
            }
        }
    }
}
