using System.Collections.Generic;
using AIScp;
using PlayerScp;
using UnityEngine;
using Xunit;

public class AITests
{
    // The AI plays BLUE. Its JUNZHANG on (5,2) can take the RED TUANZHANG on (4,2) for nothing.
    const string Capture = "0_1_RED_JUNQI_FRONT;0_3_RED_DILEI_BACK;2_0_BLUE_PAIZHANG_BACK;4_2_RED_TUANZHANG_FRONT;"
        + "5_2_BLUE_JUNZHANG_FRONT;8_4_RED_LIANZHANG_BACK;9_4_RED_LVZHANG_FRONT;10_0_BLUE_GONGBING_FRONT;"
        + "10_4_BLUE_LVZHANG_FRONT;11_3_BLUE_JUNQI_FRONT|RED|BLUE|0|0|0|0|3";
    // Every piece face down: the only thing to do is to turn one over.
    const string Opening = "0_0_RED_JUNQI_BACK;0_1_BLUE_SILING_BACK;1_1_RED_DILEI_BACK;3_3_BLUE_JUNQI_BACK;"
        + "5_0_RED_ZHADAN_BACK;6_4_BLUE_GONGBING_BACK;9_2_RED_SILING_BACK;11_1_BLUE_DILEI_BACK|RED|BLUE|0|0|0|0|3";
    // BLUE has only a flag and a mine left and nothing face down: no action at all.
    const string Stuck = "0_1_RED_JUNQI_FRONT;3_2_RED_SILING_FRONT;11_1_BLUE_JUNQI_FRONT;11_2_BLUE_DILEI_FRONT|RED|BLUE|0|0|0|0|3";

    static Player AIPlayer()
    {
        return new Player(new GameObject("ChessBoard").AddComponent<ChessBoardScp>().transform, PieceScp.CAMP.BLUE);
    }

    [Theory]
    [InlineData(Capture, 1, PieceAction.ID.MOVE)]
    [InlineData(Capture, 2, PieceAction.ID.MOVE)]
    [InlineData(Capture, 4, PieceAction.ID.MOVE)]
    [InlineData(Opening, 2, PieceAction.ID.ROLL)]
    [InlineData(Stuck, 1, PieceAction.ID.NONE)]
    public void AIAnswersWithALegalActionOfItsCamp(string text, int threadNum, PieceAction.ID id)
    {
        VirtualChessBoard board = new VirtualChessBoard(text);
        Player player = AIPlayer();
        PieceAction action = player.AIRun(board, threadNum);

        Assert.Equal(id, action.id);
        Assert.Equal(PieceScp.CAMP.BLUE, action.camp);
        Assert.Equal(text, board.ToString());
        if (id == PieceAction.ID.MOVE)
        {
            Assert.Equal(new Vector4(5, 2, 4, 2), action.move);
            VirtualPiece from = board.pieces[5, 2];
            Assert.True(board.IsRoutePass(5, 2, 4, 2));
            Assert.True(PieceScp.Compare(board, from, board.pieces[4, 2]) > 0);
        }
        if (id == PieceAction.ID.ROLL)
        {
            Assert.Equal(PieceScp.STATUS.BACK, board.pieces[(int)action.roll.x, (int)action.roll.y].status);
            // SelectPieceRoll leaves the back rows for last; the generated roll is on (0,0).
            Assert.InRange(action.roll.x, 1, 10);
        }
        if (id != PieceAction.ID.NONE)
        {
            int usage = 0;
            for (int idx = 0; idx < threadNum; idx++)
            {
                ToolsScp.Tuple<int, int> totalUsage = player.AIEffect(idx);
                Assert.InRange(totalUsage.T2, 0, totalUsage.T1);
                usage += totalUsage.T2;
            }
            Assert.True(usage > 0);
        }
    }

    [Fact]
    public void BoardTextSurvivesParseAndToString()
    {
        Assert.Equal(Capture, new VirtualChessBoard(Capture).ToString());
        Assert.Equal(Opening, new VirtualChessBoard(Opening).ToString());
    }

    [Fact]
    public void BackPiceRestoresTheBoardAfterACaptureAndATrade()
    {
        VirtualChessBoard board = new VirtualChessBoard(Capture);
        float score = board.EvaluateSituation(PieceScp.CAMP.BLUE);

        board.ActionPiece(new PieceAction { id = PieceAction.ID.MOVE, move = new Vector4(5, 2, 4, 2) });
        Assert.Null(board.pieces[5, 2]);
        Assert.Equal(PieceScp.ROLE.JUNZHANG, board.pieces[4, 2].role);
        board.BackPice();
        Assert.Equal(Capture, board.ToString());
        Assert.Equal(score, board.EvaluateSituation(PieceScp.CAMP.BLUE));

        board.ActionPiece(new PieceAction { id = PieceAction.ID.MOVE, move = new Vector4(10, 4, 9, 4) });
        Assert.Null(board.pieces[10, 4]);
        Assert.Null(board.pieces[9, 4]);
        board.BackPice();
        Assert.Equal(Capture, board.ToString());
        Assert.Equal(score, board.EvaluateSituation(PieceScp.CAMP.BLUE));

        // A piece changed into one of the other camp comes back in its own camp.
        board.ChangePiece(board.pieces[8, 4], new VirtualPiece(PieceScp.CAMP.BLUE, PieceScp.ROLE.SILING, PieceScp.STATUS.FRONT, new Vector2(8, 4)));
        board.BackPice();
        Assert.Equal(Capture, board.ToString());
        Assert.False(board.CanBackPiece());
    }

    [Fact]
    public void CompareFollowsTheRules()
    {
        VirtualChessBoard board = new VirtualChessBoard("0_1_RED_JUNQI_FRONT;0_3_RED_DILEI_FRONT;1_1_BLUE_GONGBING_FRONT;"
            + "1_3_BLUE_LVZHANG_FRONT;2_1_RED_PAIZHANG_FRONT;2_2_RED_PAIZHANG_FRONT;3_2_BLUE_SILING_FRONT;"
            + "5_0_BLUE_ZHADAN_FRONT;5_1_RED_SILING_FRONT;6_0_RED_YINZHANG_BACK|RED|BLUE|0|0|0|0|3");
        VirtualPiece[,] p = board.pieces;
        // A bomb trades with whatever it meets, from either side.
        Assert.Equal(0, PieceScp.Compare(board, p[5, 0], p[5, 1]));
        Assert.Equal(0, PieceScp.Compare(board, p[5, 1], p[5, 0]));
        // A mine beats all but the engineer, which clears it, and the bomb, which trades with it.
        Assert.Equal(-1, PieceScp.Compare(board, p[1, 3], p[0, 3]));
        Assert.Equal(1, PieceScp.Compare(board, p[1, 1], p[0, 3]));
        Assert.Equal(0, PieceScp.Compare(board, p[5, 0], p[0, 3]));
        // The flag falls only to an engineer, and only once the side's mines are gone.
        Assert.Equal(-1, PieceScp.Compare(board, p[3, 2], p[0, 1]));
        Assert.Equal(-1, PieceScp.Compare(board, p[1, 1], p[0, 1]));
        board.ActionPiece(new PieceAction { id = PieceAction.ID.MOVE, move = new Vector4(1, 1, 0, 3) });
        Assert.Equal(1, PieceScp.Compare(board, p[0, 3], p[0, 1]));
        board.BackPice();
        // A piece in a camp cannot be attacked; the same piece outside it can.
        Assert.Equal(-1, PieceScp.Compare(board, p[3, 2], p[2, 1]));
        Assert.True(PieceScp.Compare(board, p[3, 2], p[2, 2]) > 0);
        // Face-down pieces cannot be attacked, and mines and the flag never attack.
        Assert.Equal(-1, PieceScp.Compare(board, p[5, 0], p[6, 0]));
        Assert.Equal(-1, PieceScp.Compare(board, p[0, 3], p[1, 3]));
    }

    [Fact]
    public void RailwayRoutesRunStraightTurnOnlyForTheEngineerAndStopAtPieces()
    {
        VirtualChessBoard board = new VirtualChessBoard("1_0_BLUE_LVZHANG_FRONT;1_3_RED_PAIZHANG_BACK;"
            + "6_4_BLUE_GONGBING_FRONT|RED|BLUE|0|0|0|0|3");
        // Straight along the railway, across the middle at column 0; no turn for a brigadier.
        Assert.True(board.IsRoutePass(1, 0, 10, 0));
        Assert.True(board.IsRoutePass(1, 0, 1, 2));
        Assert.False(board.IsRoutePass(1, 0, 10, 4));
        Assert.Equal(new List<Vector2> { new Vector2(10, 0), new Vector2(10, 4) }, board.SearchRoute(1, 0, 10, 4));
        // A piece on the line stops it, face down it cannot be taken either.
        Assert.False(board.IsRoutePass(1, 0, 1, 4));
        Assert.False(board.IsRoutePass(1, 0, 1, 3));
        // The engineer turns corners in one move, but not past pieces.
        Assert.True(board.IsRoutePass(6, 4, 10, 0));
        Assert.True(board.IsRoutePass(6, 4, 5, 0));
        Assert.Equal(new List<Vector2> { new Vector2(10, 0) }, board.SearchRoute(6, 4, 10, 0));
        Assert.False(board.IsRoutePass(6, 4, 1, 2));
    }
}
