/*
 * Plays the block puzzle through its built scene on a 1080x1920 screen. StartGame opens the
 * "BlockPuzzle" home screen, clicks a mode, runs a frame and takes the board from CubeClearBGScp.
 * Place writes a chosen shape into one of the three blueprint slots and drags it from the slot's
 * screen point to a cell, so placement, clearing and scoring all run through the game's own drag
 * handling. The grid is read back from the board's children named "Cube_c_r", shown text from UI
 * objects found by path, and expected strings from LanguageBase's Chinese text. Score records live
 * in the board's scoreRecent and scoreHistory, keyed by game id, each holding (score, timestamp).
 */
using System;
using System.Collections.Generic;
using CubeClear;
using home;
using Language;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Dim = CubeClear.ToolsStatisticsDimButtonScp.Dimension;

/// <summary>
/// The block puzzle through the scene as the program builds it, on a 1080x1920 screen: a cell is
/// 90 px; square cell (c, r) at (135 + 90c, 747 + 90r); hexagon cell (c, r) at
/// (540 + 90(c - 4 + (r - 4) / 2), 1152 + 77.94(r - 4)); the blueprints wait at (180|540|900, 384).
/// </summary>
public class CubeClearTests
{
    static CubeClearBoardScp StartGame(string modeButton)
    {
        TestGame.Start("BlockPuzzle");
        Assert.True(EnginePlayer.Click(modeButton));
        EnginePlayer.Frame();
        return GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
    }

    static Vector2 Cell(int c, int r, bool hexagon = false)
    {
        // Square (2,3) lands at (315, 1017). In the hexagon each row sits half a cell right of the
        // one before, hence 2f: (0,3) is (135, 1074.06), (0,4) is (180, 1152), (0,5) is (225,
        // 1229.94) and (0,8) is (360, 1463.76).
        return hexagon ? new Vector2(540 + 90 * (c - 4 + (r - 4) / 2f), 1152 + 77.94f * (r - 4)) : new Vector2(135 + 90 * c, 747 + 90 * r);
    }

    /// <summary>
    /// Puts a blueprint of the shape in the place and drags it so its first cube lands on (c, r).
    /// </summary>
    static void Place(CubeClearBoardScp board, int slot, int shapeId, int c, int r, bool hexagon = false)
    {
        // The slot number is cast to BluePrintLocation and the cubes are RED. A slot's blueprint
        // waits at x = 180 + 360 × slot, so slot 1 starts its drag at (540, 384).
        board.InitOneBluePrint(shapeId, CubeClearPieceScp.PieceColor.RED, (BluePrintScp.BluePrintLocation)slot, BluePrintScp.STATUS.NORMAL);
        Vector2 to = Cell(c, r, hexagon);
        EnginePlayer.Drag(180 + 360 * slot, 384, to.x, to.y);
    }

    static int GridCubes(CubeClearBoardScp board)
    {
        int n = 0;
        foreach (Transform t in board.transform) n += t.name.StartsWith("Cube_") ? 1 : 0;
        return n;
    }

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    static string Value(string name, params object[] args)
    {
        return LanguageBase.GetValue(GameStarterScp.GAME.CUBECLEAR, LanguageBase.LanguageType.CH, name, args);
    }

    static int BluePrintShape(CubeClearBoardScp board, string location)
    {
        return board.transform.Find("BluePrint" + location).GetComponent<BluePrintScp>().shapeId;
    }

    static int Ts(DateTime t)
    {
        return ToolsScp.Tools.GetTimeStamp(t);
    }

    [Theory]
    // A row of two 5-long shapes; the second first dropped on the first (no fit, it goes back).
    [InlineData("BaibianButton", GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, false, new[] { 0, 11, 0, 0, 1, 11, 0, 0, 1, 11, 5, 0 }, 20)]
    // A diagonal of the hexagon (column 0, rows 4-8); the third placement also brings a new round.
    [InlineData("LiubianButton", GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN, true, new[] { 0, 18, 0, 4, 1, 15, 0, 7, 2, 15, 0, 8 }, 100)]
    public void DragPlacesBluePrintAndFullLineClearsAndScores(string modeButton, GameStarterScp.GAMEMODE mode, bool hexagon, int[] drops, int score)
    {
        CubeClearBoardScp board = StartGame(modeButton);
        for (int i = 0; i < drops.Length; i += 4)
        {
            Place(board, drops[i], drops[i + 1], drops[i + 2], drops[i + 3], hexagon);
            if (i == 0) Assert.Equal(BluePrintScp.shapeCells[drops[1]].Length / 2, GridCubes(board));
        }
        // Every placed cube has been cleared. The score text's first argument counts the lines
        // cleared, 1 here.
        Assert.Equal(0, GridCubes(board));
        Assert.Equal(string.Format(LanguageBase.GetValue(mode, LanguageBase.LanguageType.CH, "Canvas_ScoreInfoText"), 1, score), Text("Canvas/ScoreInfoText"));
    }

    [Fact]
    public void GameRunsToGameOverAndItsScoreLandsInTheChartWithItsRank()
    {
        CubeClearBoardScp board = StartGame("BaibianButton");
        for (int cycle = 0; cycle < 2; cycle++)
        {
            // Rows 0-2 full: 30 cubes placed, 30 x 3 lines cleared.
            Place(board, 0, 8, 0, 0);
            Place(board, 0, 8, 3, 0);
            Place(board, 0, 8, 6, 0);
            Place(board, 0, 5, 9, 0);
            // Clearing three lines at once brings the TAIBANGLE praise, shown as a texture named
            // with that praise's text.
            Assert.Equal(Value("Canvas_PraiseImg", PraiseImgScp.PraiseType.TAIBANGLE), GameObject.Find("PraiseImg").GetComponent<RawImage>().texture.name);
        }
        Assert.Equal(0, GridCubes(board));
        // The time is at most a minute ago but never before today, so the injected 400 always
        // counts for the day's chart.
        int earlier = Math.Max(Ts(DateTime.Today), Ts(DateTime.Now) - 60);
        board.scoreRecent["earlier"] = new ToolsScp.Tuple<int, int>(400, earlier);
        board.scoreHistory["earlier"] = new ToolsScp.Tuple<int, int>(400, earlier);
        // 3x3 blocks on columns and rows 0-8, no line full; then the two waiting 3x3 fit nowhere.
        for (int i = 0; i < 9; i++)
        {
            if (i == 8)
            {
                // Before the ninth block, the middle and right slots also get 3x3 shapes. After it
                // only column 9 and row 9 are free, so neither fits and the game ends.
                board.InitOneBluePrint(8, 0, BluePrintScp.BluePrintLocation.MIDDLE, BluePrintScp.STATUS.NORMAL);
                board.InitOneBluePrint(8, 0, BluePrintScp.BluePrintLocation.RIGHT, BluePrintScp.STATUS.NORMAL);
                Assert.Null(GameObject.Find("GameOverImg"));
            }
            // i = 4 puts a block at (3,3) and i = 8 at (6,6): the nine blocks cover columns and
            // rows 0-8.
            Place(board, 0, 8, i % 3 * 3, i / 3 * 3);
        }
        string gameId = board.GetGameId();
        // Each of the two cycles scores 30 for cubes placed and 30 × 3 = 90 for three lines, 120
        // in all. The 240 from both cycles plus the 81 cubes of the nine blocks gives 321.
        Assert.Equal(321, board.scoreRecent[gameId].T1);
        Assert.Equal(Value("Canvas_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOPUT), Text("Canvas/GameOverImg/Title"));
        Assert.Equal(Value("Canvas_GameOverImg_GameOverBeforeInfoImg_Text", GameOverImgScp.STATUS.GAMEOVER_NOPUT), Text("Canvas/GameOverImg/GameOverBeforeInfoImg/Text"));
        // 321 reaches only the day's chart (threshold 200), second after 400.
        string chart = "Canvas/GameOverImg/GameOverStatisticModImg/GameOverStatisticImg/";
        Assert.Equal(string.Format(Value("Canvas_GameOverImg_GameOverStatisticModImg_GameOverStatisticImg_Title", Dim.DAY), 2), Text(chart + "Title"));
        Assert.Equal("400", Text(chart + "BarLayout/Bar0/Y"));
        Assert.Equal("321", Text(chart + "BarLayout/Bar1/Y"));

        // The record is kept for the mode: a new game reads it back.
        Assert.True(EnginePlayer.Click("GameOverSureButton"));
        EnginePlayer.Frame();
        CubeClearBoardScp next = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
        Assert.NotEqual(gameId, next.GetGameId());
        Assert.Equal(321, next.scoreRecent[gameId].T1);
        Assert.Equal(321, next.scoreHistory[gameId].T1);
    }

    [Fact]
    public void EachToolDoesItsWorkAndTheFourthUseShowsTheOverUseHint()
    {
        CubeClearBoardScp board = StartGame("BaibianButton");
        // Shape 1 from slot 0 at (0,0) puts cubes on at least (0,0) and (1,0), which the hammer
        // and colour taps below hit.
        Place(board, 0, 1, 0, 0);
        string clue = "Canvas/ToolsOverClueImg/Text";

        Assert.True(EnginePlayer.Click("ToolsHammerButton"));
        Assert.Equal(Value("Canvas_ToolsOverClueImg_Text", ToolsButtonScp.ToolsType.TOOLS_HAMMER), Text(clue));
        EnginePlayer.Tap(135, 747);
        Assert.Null(board.transform.Find("Cube_0_0"));

        EnginePlayer.Click("ToolsAddButton");
        EnginePlayer.Tap(Cell(5, 5).x, Cell(5, 5).y);
        Assert.NotNull(board.transform.Find("Cube_5_5"));

        EnginePlayer.Click("ToolsColourButton");
        EnginePlayer.Tap(Cell(1, 0).x, Cell(1, 0).y);
        // The cube was placed RED, so the colour picker dims RED to alpha 0.2. Picking BLUE
        // recolours the cube and closes the picker.
        Assert.Equal(0.2f, GameObject.Find("ColourRED").GetComponent<Image>().color.a);
        Assert.True(EnginePlayer.Click("ColourBLUE"));
        Assert.Equal(CubeClearPieceScp.PieceColor.BLUE, board.transform.Find("Cube_1_0").GetComponent<CubeClearPieceScp>().pieceColor);
        Assert.Null(GameObject.Find("ToolsColourImg"));

        int cubes = GridCubes(board);
        EnginePlayer.Click("ToolsLuckyButton");
        // The lucky tool opens the picker with no colour dimmed, and picking GREEN adds three
        // cubes.
        Assert.Equal(1f, GameObject.Find("ColourRED").GetComponent<Image>().color.a);
        EnginePlayer.Click("ColourGREEN");
        Assert.Equal(cubes + 3, GridCubes(board));

        // Place used up the left blueprint; a confirmed refresh puts one back.
        Assert.Null(board.transform.Find("BluePrintLEFT"));
        EnginePlayer.Click("ToolsRefreshButton");
        Assert.True(EnginePlayer.Click("ToolsRefreshSureButton"));
        Assert.NotNull(board.transform.Find("BluePrintLEFT"));

        EnginePlayer.Click("ToolsUndoButton");
        Assert.True(EnginePlayer.Click("ToolsUndoSureButton"));
        Assert.Null(board.transform.Find("BluePrintLEFT"));

        // With these two, the hammer has been used three times. The fourth click only shows the
        // over-use hint, and its tap leaves the cube on (5,5).
        for (int i = 0; i < 2; i++)
        {
            EnginePlayer.Click("ToolsHammerButton");
            EnginePlayer.Tap(Cell(i, 1).x, Cell(i, 1).y);
        }
        Assert.Null(board.transform.Find("Cube_1_1"));
        EnginePlayer.Click("ToolsHammerButton");
        Assert.Equal(Value("Canvas_ToolsOverClueImg_Text"), Text(clue));
        EnginePlayer.Tap(Cell(5, 5).x, Cell(5, 5).y);
        Assert.NotNull(board.transform.Find("Cube_5_5"));
    }

    [Fact]
    public void GiftGivesItsShapeNextRound()
    {
        CubeClearBoardScp board = StartGame("BaibianButton");
        Assert.True(EnginePlayer.Click("ToolsGiftButton"));
        List<BluePrintScp> gifts = new List<BluePrintScp>();
        foreach (Transform t in board.transform) if (t.name == "GiftBluePrint") gifts.Add(t.GetComponent<BluePrintScp>());
        Assert.Equal(3, gifts.Count);
        Assert.Equal(GameObject.Find("BluePrintMod1").transform.position.x, gifts[1].transform.position.x, 3);
        int shapeId = gifts[1].shapeId;

        // AwardToggle1 picks the middle gift. Using it closes the gift image and removes every
        // gift blueprint.
        Assert.True(EnginePlayer.Click("AwardToggle1"));
        Assert.True(EnginePlayer.Click("ToolsGiftUseButton"));
        Assert.Null(GameObject.Find("ToolsGiftImg"));
        Assert.Null(GameObject.Find("GiftBluePrint"));

        // Three single cubes on row 9 fill no line and use up all three slots. That deals the next
        // round, and every slot shows the chosen gift's shape.
        Place(board, 0, 0, 0, 9);
        Place(board, 1, 0, 2, 9);
        Place(board, 2, 0, 4, 9);
        foreach (string location in new[] { "LEFT", "MIDDLE", "RIGHT" }) Assert.Equal(shapeId, BluePrintShape(board, location));
    }

    [Fact]
    public void UndoStepsBackAClearAndAPlacement()
    {
        CubeClearBoardScp board = StartGame("BaibianButton");
        string format = LanguageBase.GetValue(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN, LanguageBase.LanguageType.CH, "Canvas_ScoreInfoText");
        Place(board, 0, 11, 0, 0);
        // Shape 11 is five cubes in a row: (0,0)-(4,0) and (5,0)-(9,0) fill row 0, which clears
        // and makes the score 20.
        Place(board, 1, 11, 5, 0);
        Assert.Equal(string.Format(format, 1, 20), Text("Canvas/ScoreInfoText"));

        // The first undo takes back the clear and the second placement together: five cubes, the
        // middle blueprint and a score of 5 return.
        EnginePlayer.Click("ToolsUndoButton");
        EnginePlayer.Click("ToolsUndoSureButton");
        Assert.Equal(5, GridCubes(board));
        Assert.NotNull(board.transform.Find("Cube_4_0"));
        Assert.Equal(11, BluePrintShape(board, "MIDDLE"));
        Assert.Equal(string.Format(format, 0, 5), Text("Canvas/ScoreInfoText"));

        EnginePlayer.Click("ToolsUndoButton");
        EnginePlayer.Click("ToolsUndoSureButton");
        Assert.Equal(0, GridCubes(board));
        Assert.Equal(11, BluePrintShape(board, "LEFT"));
        Assert.Equal(string.Format(format, 0, 0), Text("Canvas/ScoreInfoText"));
    }

    /// <summary>
    /// CUBECLEAR_XIAOMIEFANGKUAI: the rows of level 1's diamonds are filled with single cubes, so
    /// each diamond is cleared and counted; then level 2's board is filled but for one hole in
    /// each row and column, stuck below the pass score, and Relive brings the level back.
    /// </summary>
    [Fact]
    public void DiamondLevelPassedGoesOnAndStuckBelowPassScoreIsLost()
    {
        CubeClearBoardScp board = StartGame("XiaomiefangkuaiButton");
        string format = LanguageBase.GetValue(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI, LanguageBase.LanguageType.CH, "Canvas_ScoreInfoText");
        Assert.Equal("1000", Text("Canvas/ScorePass/Text"));
        List<Vector2Int> diamonds = Diamonds(board);
        Assert.Equal(3, diamonds.Count);
        int score = 0;
        HashSet<int> rows = new HashSet<int>();
        foreach (Vector2Int diamond in diamonds) rows.Add(diamond.y);
        foreach (int r in rows)
        {
            int inRow = diamonds.FindAll(d => d.y == r).Count;
            // In this mode a row with k diamonds scores 10 for each of its 10 - k placed cubes and
            // (10 + 10k²) × 10 for the clear. So k = 1 gives 90 + 200 = 290, and k = 2 gives 80 +
            // 500 = 580.
            score += (10 - inRow) * 10 + (10 + 10 * inRow * inRow) * 10;
            for (int c = 0; c < 10; c++)
            {
                if (!diamonds.Contains(new Vector2Int(c, r))) Place(board, 0, 0, c, r);
            }
        }
        Assert.Equal(0, GridCubes(board));
        Assert.Equal(string.Format(format, rows.Count, 3, score), Text("Canvas/ScoreInfoText"));
        Assert.NotNull(GameObject.Find("PassLevelImg"));
        // After about a second the pass image gives way to the game-over panel. Past level 1 the
        // panel offers the next level, asking 3000, and has no sure button.
        EnginePlayer.Wait(1.1f);
        Assert.Equal(Value("Canvas_GameOverImg_Title", GameOverImgScp.STATUS.NEXTLEVEL), Text("Canvas/GameOverImg/Title"));
        Assert.Equal("3000", Text("Canvas/GameOverImg/GameOverCurrentInfoImg/ScoreNextLevel/Text"));
        Assert.Null(GameObject.Find("GameOverSureButton"));

        Assert.True(EnginePlayer.Click("GameOverNextButton"));
        Assert.Null(GameObject.Find("GameOverImg"));
        Assert.Equal("2", Text("Canvas/ScoreLevel/Text"));
        diamonds = Diamonds(board);
        Assert.Equal(4, diamonds.Count);
        int shift = 0;
        while (diamonds.Exists(d => d.x == (d.y + shift) % 10)) shift++;
        board.InitOneBluePrint(0, 0, BluePrintScp.BluePrintLocation.MIDDLE, BluePrintScp.STATUS.NORMAL);
        board.InitOneBluePrint(0, 0, BluePrintScp.BluePrintLocation.RIGHT, BluePrintScp.STATUS.NORMAL);
        List<Vector2Int> cells = new List<Vector2Int>();
        for (int r = 0; r < 10; r++)
        {
            for (int c = 0; c < 10; c++)
            {
                if (c != (r + shift) % 10 && !diamonds.Contains(new Vector2Int(c, r))) cells.Add(new Vector2Int(c, r));
            }
        }
        for (int i = 0; i < cells.Count; i++)
        {
            if (i == cells.Count - 1)
            {
                // Before the last cube the other slots get shape 1, which has more than one cell
                // and fits none of the one-cell holes. So the game ends with the score under 3000.
                board.InitOneBluePrint(1, 0, BluePrintScp.BluePrintLocation.MIDDLE, BluePrintScp.STATUS.NORMAL);
                board.InitOneBluePrint(1, 0, BluePrintScp.BluePrintLocation.RIGHT, BluePrintScp.STATUS.NORMAL);
            }
            Place(board, 0, 0, cells[i].x, cells[i].y);
        }
        Assert.Equal(Value("Canvas_GameOverImg_Title", GameOverImgScp.STATUS.GAMEOVER_NOSCORE), Text("Canvas/GameOverImg/Title"));
        Assert.Equal(score + cells.Count * 10, board.scoreRecent[board.GetGameId()].T1);
        Assert.Null(GameObject.Find("GameOverNextButton"));

        // Relive puts level 2 back as it began: only its diamonds are on the grid, and the score
        // is level 1's.
        Assert.True(EnginePlayer.Click("GameOverReliveButton"));
        Assert.Equal(diamonds.Count, GridCubes(board));
        Assert.Equal(string.Format(format, rows.Count, 3, score), Text("Canvas/ScoreInfoText"));
    }

    static List<Vector2Int> Diamonds(CubeClearBoardScp board)
    {
        List<Vector2Int> diamonds = new List<Vector2Int>();
        foreach (Transform t in board.transform)
        {
            string[] parts = t.name.Split('_');
            // Names are "Cube_c_r", so x is the column and y the row. Every child whose name
            // starts "Cube_" must carry a CubeClearPieceScp.
            if (parts[0] == "Cube" && t.GetComponent<CubeClearPieceScp>().diamond) diamonds.Add(new Vector2Int(int.Parse(parts[1]), int.Parse(parts[2])));
        }
        return diamonds;
    }

    [Fact]
    public void ChartPeriodsPickTheRecordsBetweenTheirEdges()
    {
        CubeClearBoardScp board = StartGame("BaibianButton");
        DateTime today = DateTime.Today;
        // Weeks start on Monday: Sunday (0) goes back (0 + 6) % 7 = 6 days, and Monday (1) goes
        // back 0.
        DateTime week = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
        DateTime month = new DateTime(today.Year, today.Month, 1);
        int now = Ts(DateTime.Now);
        // Each period is half-open, with its start included and its end excluded; HISTORY runs
        // from 0 to now.
        Dictionary<Dim, int[]> periods = new Dictionary<Dim, int[]>
        {
            { Dim.DAY, new[] { Ts(today), Ts(today.AddDays(1)) } },
            { Dim.WEEK, new[] { Ts(week), Ts(week.AddDays(7)) } },
            { Dim.MONTH, new[] { Ts(month), Ts(month.AddMonths(1)) } },
            { Dim.HISTORY, new[] { 0, now } },
        };
        // Scores above every threshold, a record on each period's first second, one a second
        // before it, and one on the first second after the period.
        int[] stamps = { Ts(today), Ts(today) - 1, Ts(week), Ts(week) - 1, Ts(month), Ts(month) - 1, periods[Dim.DAY][1], periods[Dim.WEEK][1], periods[Dim.MONTH][1] };
        for (int i = 0; i < stamps.Length; i++) board.scoreRecent["r" + i] = new ToolsScp.Tuple<int, int>(3000 + i, stamps[i]);
        board.scoreHistory["old"] = new ToolsScp.Tuple<int, int>(3010, 1000);
        // The 3010 record at second 1000 falls inside HISTORY; 3011, 100 s after now, falls past
        // its end.
        board.scoreHistory["later"] = new ToolsScp.Tuple<int, int>(3011, now + 100);

        Assert.True(EnginePlayer.Click("ToolsStatisticsButton"));
        foreach (Dim dim in periods.Keys)
        {
            // Button names come from the enum: WEEK gives "DimWeekButton". DAY is the first view
            // shown, so it is not clicked.
            if (dim != Dim.DAY) Assert.True(EnginePlayer.Click("Dim" + dim.ToString()[0] + dim.ToString().Substring(1).ToLower() + "Button"));
            Dictionary<string, ToolsScp.Tuple<int, int>> record = dim == Dim.HISTORY ? board.scoreHistory : board.scoreRecent;
            List<string> expected = new List<string>();
            foreach (ToolsScp.Tuple<int, int> r in record.Values)
            {
                if (r.T2 >= periods[dim][0] && r.T2 < periods[dim][1]) expected.Add(r.T1.ToString());
            }
            List<string> shown = new List<string>();
            foreach (Transform bar in GameObject.Find("Canvas/ToolsStatisticsImg/BarLayout").transform)
            {
                string y = bar.Find("Y").GetComponent<Text>().text;
                // Only active bars whose value starts "30" count, so unused bars and records not
                // injected here are left out.
                if (bar.gameObject.activeSelf && y.StartsWith("30")) shown.Add(y);
            }
            expected.Sort();
            shown.Sort();
            Assert.Equal(expected, shown);
        }
    }
}
