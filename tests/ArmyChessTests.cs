/*
 * Plays the army-chess game through its built scene with no display. StartGame opens the "Junqi"
 * home screen, clicks a mode button and runs one frame so the ChessBoardScp can be found. Tests
 * then tap squares, turned from (row, col) into screen points, click named buttons and run frames.
 * Results are read from the pieces, from the board's text form built by VirtualChessBoard, and
 * from the log, which a handler on Application.logMessageReceived fills and which Logged and
 * LogCount search by substring. Boards are set by writing their text to the save file and clicking
 * TestLoadButton.
 */
using System.Collections.Generic;
using System.IO;
using AIScp;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ArmyChessTests
{
    /// <summary>
    /// Messages from the mode click on, in arrival order, because the handler is added after
    /// TestGame.Start. xUnit makes a new instance per test, so each test starts with an empty list.
    /// The handler and every read take its lock.
    /// </summary>
    readonly List<string> log = new List<string>();
    ChessBoardScp board;

    // Starts a game from the "Junqi" home screen with the named mode button.
    void StartGame(string modeButton)
    {
        TestGame.Start("Junqi");
        Application.LogCallback handler = (message, stack, type) => { lock (log) log.Add(message); };
        Application.logMessageReceived += handler;
        Assert.True(EnginePlayer.Click(modeButton));
        // The frame lets the chosen mode build its board before the lookup below.
        EnginePlayer.Frame();
        board = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
    }

    bool Logged(string text) { lock (log) return log.Exists(m => m.Contains(text)); }
    int LogCount(string text) { lock (log) return log.FindAll(m => m.Contains(text)).Count; }
    void Tap(int row, int col)
    {
        Vector3 p = board.RowCol2Screen(new Vector2(row, col));
        EnginePlayer.Tap(p.x, p.y);
    }
    PieceScp Piece(int row, int col) { Transform t = board.GetPiece(row, col); return t == null ? null : t.GetComponent<PieceScp>(); }
    // The first square, row by row, holding a piece of the camp that is not its flag.
    void FirstPieceNotFlag(PieceScp.CAMP camp, out int row, out int col)
    {
        row = 0;
        col = 0;
        // Scans left to right, then down: if (0,0) is the other camp's and (0,1) holds one of
        // camp's soldiers, the answer is (0,1). The loop has no bound, so camp must own a piece
        // besides its flag.
        while (Piece(row, col) == null || Piece(row, col).GetCamp() != camp || Piece(row, col).GetRole() == PieceScp.ROLE.JUNQI)
        {
            if (++col == 5) { col = 0; row++; }
        }
    }
    string BoardText() { return VirtualChessBoard.Create(board).ToString(); }
    /// <summary>
    /// Counts from the start of the test, not from this call, and fails if the limit of 30 runs out
    /// first.
    /// </summary>
    void WaitPlayerTurn(int turns) { Assert.True(EnginePlayer.RunUntil(() => LogCount("Player's turn") >= turns, 30)); }
    void LoadText(string text)
    {
        // Board text is ';'-separated row_col_camp_role_status entries, then '|'-separated fields;
        // the load button reads this file back.
        File.WriteAllText(Application.persistentDataPath + "/" + ArmyChess.TestSaveChessBoardButtonScp.fileName, text);
        Assert.True(EnginePlayer.Click("TestLoadButton"));
    }

    [Fact]
    public void TapTurnsPieceOverAndAIAnswers()
    {
        StartGame("ClassicalButton");
        // A new classical game starts with 50 pieces face down and the camp square (2,1) empty.
        Assert.Equal(50, VirtualChessBoard.Create(board).GetPieceBackNum());
        Assert.Null(board.GetPiece(2, 1));
        // Face down means upside down: up is 180 degrees from world up, to within 1 degree.
        Assert.Equal(180, Vector3.Angle(Piece(0, 0).transform.up, Vector3.up), 1);
        Tap(0, 0);
        // The status leaves BACK at once, but the flip is animated, so FRONT and the upright pose
        // are checked only after a second.
        Assert.NotEqual(PieceScp.STATUS.BACK, Piece(0, 0).GetStatus());
        Assert.True(Logged("Player turns over (0, 0)"));
        WaitPlayerTurn(1);
        Assert.Equal(1, LogCount("AI turns over") + LogCount("AI's BLUE"));
        EnginePlayer.Wait(1);
        Assert.Equal(PieceScp.STATUS.FRONT, Piece(0, 0).GetStatus());
        Assert.Equal(0, Vector3.Angle(Piece(0, 0).transform.up, Vector3.up), 1);
    }

    [Fact]
    public void MovesAndAttacksFollowCompare()
    {
        StartGame("ClassicalButton");
        LoadText("0_0_RED_SILING_FRONT;1_0_RED_PAIZHANG_FRONT;1_1_BLUE_SIZHANG_FRONT;0_1_BLUE_LIANZHANG_FRONT;"
            + "3_3_RED_GONGBING_FRONT;10_1_BLUE_JUNQI_FRONT;11_1_RED_JUNQI_FRONT;9_4_BLUE_DILEI_BACK|RED|BLUE|0|0|0|0|3");
        // A platoon leader cannot take a division leader: nothing happens.
        Tap(1, 0); Tap(1, 1);
        Assert.Equal(PieceScp.ROLE.PAIZHANG, Piece(1, 0).GetRole());
        Assert.Equal(0, LogCount("Player's turn"));
        // The commander takes the company leader in the headquarters.
        Tap(0, 0); Tap(0, 1);
        Assert.Null(board.GetPiece(0, 0));
        Assert.Equal(PieceScp.ROLE.SILING, Piece(0, 1).GetRole());
        Assert.True(Logged("Player's RED SILING (0, 0) attacks BLUE LIANZHANG (0, 1): takes it"));
        WaitPlayerTurn(1);
        // A plain move onto an empty square next to the piece.
        Tap(3, 3); Tap(3, 2);
        Assert.Equal(PieceScp.ROLE.GONGBING, Piece(3, 2).GetRole());
        Assert.Equal(new Vector2(3, 2), Piece(3, 2).GetRowCol());
    }

    [Fact]
    public void EngineerTakesFlagOnlyWithoutMinesAndEndsTheGame()
    {
        StartGame("ClassicalButton");
        // BLUE's mine on (11,4) shields the flag. The same text with that entry removed leaves
        // BLUE no mine, so the second attack wins.
        string mined = "9_1_RED_GONGBING_FRONT;10_1_BLUE_JUNQI_FRONT;11_4_BLUE_DILEI_FRONT;0_0_RED_JUNQI_FRONT;5_0_BLUE_GONGBING_FRONT|RED|BLUE|0|0|0|0|3";
        LoadText(mined);
        Tap(9, 1); Tap(10, 1);
        Assert.Equal(PieceScp.ROLE.JUNQI, Piece(10, 1).GetRole());
        LoadText(mined.Replace("11_4_BLUE_DILEI_FRONT;", ""));
        Tap(9, 1); Tap(10, 1);
        Assert.True(Logged("Game over: Player (RED) wins"));
        EnginePlayer.Wait(1);
        Assert.False(Logged("AI's turn"));
    }

    [Fact]
    public void UndoGoesBackCountsDownThenOffersAdAndResets()
    {
        StartGame("ClassicalButton");
        string before = BoardText();
        Tap(0, 0);
        WaitPlayerTurn(1);
        EnginePlayer.Wait(1);
        Assert.True(EnginePlayer.Click("Undo"));
        // One Undo takes back both the player's move and the AI's answer and lowers the undo
        // count, which is the last character of the board text: "...|3" comes back as "...|2".
        Assert.Equal(before.Substring(0, before.Length - 1) + "2", BoardText());
        Assert.Equal("2", GameObject.Find("UndoCountText").GetComponent<Text>().text);
        Assert.True(EnginePlayer.Click("Undo"));
        Assert.True(Logged("Nothing to undo"));
        // At zero undos with no ad ready, a click refills the count to undoCntInit and the counter
        // text follows.
        board.undoCntPlayer = 0;
        Assert.True(EnginePlayer.Click("Undo"));
        Assert.Equal(ChessBoardScp.undoCntInit, board.undoCntPlayer);
        Assert.Equal(ChessBoardScp.undoCntInit.ToString(), GameObject.Find("UndoCountText").GetComponent<Text>().text);
        // With a rewarded ad ready: a skipped ad gives no undos back, a finished one does.
        board.undoCntPlayer = 0;
        // Marks the rewarded placement ready with a preset result, so the next click shows the ad
        // and logs that result.
        Advertisement.SetReadyForTest(Ads.AdsScp.rewardedVideoPlacementId, ShowResult.Skipped);
        Assert.True(EnginePlayer.Click("Undo"));
        Assert.True(Logged("Advertisement.Show: rewardedVideo -> Skipped"));
        Assert.Equal(0, board.undoCntPlayer);
        Advertisement.SetReadyForTest(Ads.AdsScp.rewardedVideoPlacementId, ShowResult.Finished);
        Assert.True(EnginePlayer.Click("Undo"));
        Assert.True(Logged("Advertisement.Show: rewardedVideo -> Finished"));
        Assert.Equal(ChessBoardScp.undoCntInit, board.undoCntPlayer);
    }

    [Fact]
    public void SaveThenLoadRestoresTheBoard()
    {
        StartGame("ClassicalButton");
        Assert.True(EnginePlayer.Click("TestSaveButton"));
        string saved = BoardText();
        Tap(0, 0);
        Assert.NotEqual(saved, BoardText());
        Assert.True(EnginePlayer.Click("TestLoadButton"));
        Assert.Equal(saved, BoardText());
        Assert.Equal(PieceScp.STATUS.BACK, Piece(0, 0).GetStatus());
    }

    [Fact]
    public void DropdownSetsThreadCount()
    {
        StartGame("ZhadanButton");
        int[] threads = { 1, 2, 4 };
        // Index 2, 1, 0 give 1, 2, 4 threads. Each choice differs from the one before, since a
        // dropdown raises onValueChanged only when its value changes.
        for (int i = 2; i >= 0; i--)
        {
            Assert.True(EnginePlayer.Choose("ThreadNumDropdown", i));
            Assert.True(Logged($"AI thinks with {threads[i]} thread(s)"));
        }
    }

    [Fact]
    public void BaibianWheelStopsOnRoleAndPieceBecomesIt()
    {
        StartGame("BaibianButton");
        int row, col;
        // In this mode, tapping one of the player's own pieces other than the flag opens the
        // wheel.
        FirstPieceNotFlag(board.campPlayer, out row, out col);
        Tap(row, col);
        Assert.NotNull(GameObject.Find("BianshenImage"));
        // The wheel's pieces ring the wheel's centre.
        Transform wheel = GameObject.Find("Wheel").transform;
        Vector3 sum = Vector3.zero;
        int n = 0;
        foreach (Transform piece in wheel) { sum += piece.position; n++; }
        Assert.True(n > 1 && Mathf.Abs(sum.x / n - wheel.position.x) < 1 && Mathf.Abs(sum.z / n - wheel.position.z) < 1);
        EnginePlayer.Wait(1);
        Assert.True(EnginePlayer.Click("StopButton"));
        EnginePlayer.Wait(1);
        Assert.True(Logged("The wheel stops on"));
        string role = GameObject.Find("InfoText").GetComponent<Text>().text;
        // A tenth of a second after InfoText names the role, the tapped piece has become it and
        // RED has one transformation fewer.
        EnginePlayer.Wait(0.1f);
        Assert.Equal(role, Piece(row, col).GetRole().ToString());
        Assert.Equal(ChessBoardScp.bianshengCntInit - 1, board.bianshengCntRed);
        EnginePlayer.Wait(1.5f);
        Assert.Null(GameObject.Find("BianshenImage"));
        WaitPlayerTurn(1);
        // Loading a board ends an open wheel.
        string text = "0_0_RED_SILING_BACK;10_1_BLUE_JUNQI_FRONT;11_1_RED_JUNQI_FRONT|RED|BLUE|3|3|0|0|3";
        // Tapping the face-down commander opens the wheel; loading the same board while the wheel
        // is open closes it.
        LoadText(text);
        Tap(0, 0);
        Assert.NotNull(GameObject.Find("BianshenImage"));
        LoadText(text);
        Assert.Null(GameObject.Find("BianshenImage"));
    }

    [Fact]
    public void RangziAIPieceTurnedByUserLeavesTheBoard()
    {
        StartGame("RangziButton");
        int row, col;
        // In this mode, tapping one of the AI's face-down pieces removes it instead of turning it
        // over and lowers BLUE's count.
        FirstPieceNotFlag(board.campAI, out row, out col);
        Tap(row, col);
        Assert.Null(board.GetPiece(row, col));
        Assert.Equal(ChessBoardScp.rangziCntInit - 1, board.rangziCntBlue);
        Assert.True(Logged("leaves the board"));
    }

    [Fact]
    public void NeighboursAndEncampments()
    {
        // Camps: rows 2-4 and 7-9, ten in all; headquarters on the back rows.
        int camps = 0;
        for (int r = 0; r < 12; r++) for (int c = 0; c < 5; c++) if (ChessBoardScp.GetEncampment(r, c) == ChessBoardScp.ENCAMPMENT.XINGYIN) camps++;
        Assert.Equal(10, camps);
        Assert.Equal(ChessBoardScp.ENCAMPMENT.XINGYIN, ChessBoardScp.GetEncampment(8, 2));
        Assert.Equal(ChessBoardScp.ENCAMPMENT.XIEZUO, ChessBoardScp.GetEncampment(11, 3));
        Assert.Equal(ChessBoardScp.ENCAMPMENT.DITIEZHAN, ChessBoardScp.GetEncampment(6, 1));
        Assert.Equal(ChessBoardScp.ENCAMPMENT.BINGZHAN, ChessBoardScp.GetEncampment(3, 1));
        // The middle line is crossed at columns 0, 2 and 4 only.
        Assert.Contains(new Vector2(6, 2), ChessBoardScp.GetNeighbour(5, 2));
        Assert.Contains(new Vector2(6, 0), ChessBoardScp.GetNeighbour(5, 0));
        Assert.DoesNotContain(new Vector2(6, 1), ChessBoardScp.GetNeighbour(5, 1));
        Assert.DoesNotContain(new Vector2(5, 3), ChessBoardScp.GetNeighbour(6, 3));
        // A camp reaches its four diagonals and they reach it; other squares have no diagonals.
        Assert.Equal(8, ChessBoardScp.GetNeighbour(2, 1).Count);
        Assert.Contains(new Vector2(2, 1), ChessBoardScp.GetNeighbour(1, 0));
        Assert.Contains(new Vector2(9, 3), ChessBoardScp.GetNeighbour(10, 4));
        // Equal on lists checks order too, so the order GetNeighbour returns is part of the test.
        Assert.Equal(new List<Vector2> { new Vector2(0, 0), new Vector2(0, 2), new Vector2(1, 1) }, ChessBoardScp.GetNeighbour(0, 1));
        Assert.Equal(4, ChessBoardScp.GetNeighbour(3, 1).Count);
    }
}
