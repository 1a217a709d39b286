using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Language;

using ToolsScp;

namespace CubeClear
{
    /// <summary>
    /// The game, on "CubeClear/Board": a grid of cubes and three blueprints under it. A blueprint
    /// dragged onto the grid is placed where all its cubes fit, its first cube on the cell under
    /// the finger; full lines clear and score; when all three are placed three new ones come; when
    /// none fits the game is over. In CUBECLEAR_XIAOMIEFANGKUAI the game goes in levels: each
    /// starts on an empty grid with diamond cubes and is passed when they are all cleared, or,
    /// when none fits, with the level's pass score reached. Screen points are pixels from the
    /// bottom-left; the world lies in the x-z plane at 100 pixels a unit (SpaceMap), y is the depth.
    /// </summary>
    public class CubeClearBoardScp : MonoBehaviour
    {
        /// <summary>
        /// Uses of each tool, and of the gift, in one game.
        /// </summary>
        public const int toolsUseMax = 3;

        /// <summary>
        /// Cubes the lucky tool adds.
        /// </summary>
        private const int luckyCubeNum = 3;

        /// <summary>
        /// Shape ids from this one on are for the hexagon grid (BluePrintScp.shapeCells).
        /// </summary>
        private const int hexagonShapeFirst = 15;

        /// <summary>
        /// CUBECLEAR_XIAOMIEFANGKUAI: level n starts with n + 2 diamonds, and its pass score is
        /// 1 + 2 + ... + n times this, as the score goes on from level to level.
        /// </summary>
        private const int passScoreUnit = 1000;

        public ToolsButtonScp.ToolsType toolsType;

        /// <summary>
        /// Set by the refresh panel's sure button; ToolsRestor then brings new blueprints.
        /// </summary>
        public bool changeBluePrintSuccess;

        /// <summary>
        /// Game id -> (score, timestamp) of this mode's games of the last month, for the day, week
        /// and month charts; scoreHistory keeps the best games of all time.
        /// </summary>
        public Dictionary<string, Tuple<int, int>> scoreRecent;
        public Dictionary<string, Tuple<int, int>> scoreHistory;

        /// <summary>
        /// The grid before each change, for BackBoard.
        /// </summary>
        private class Step
        {
            public int[,] colors;
            public bool[,] diamonds;
            public int[] shapeIds;
            public int score;
            public int lineCnt;
            public int cubeCnt;
            public int diamondCnt;
        }

        private home.GameStarterScp.GAMEMODE gameMode;
        private CubeClearPieceScp.PieceShape pieceShape;
        private int size;
        private bool[,] valid;
        private CubeClearPieceScp[,] cubes;
        private List<List<Vector2Int>> lines = new List<List<Vector2Int>>();
        private BluePrintScp[] bluePrints = new BluePrintScp[3];
        private BluePrintScp dragging;
        private Stack<Step> steps = new Stack<Step>();
        private string gameId;
        private int score;
        private int scoreUnit;
        private int lineCnt;
        private int cubeCnt;
        private int diamondCnt;
        private int level = 1;
        /// <summary>
        /// The grid, blueprints and score at the start of the level, for Relive.
        /// </summary>
        private Step levelStart;
        private int giftShapeId = -1;
        private bool gameOver;
        /// <summary>
        /// The tool in progress (a ToolsType name, or GIFT), null when none.
        /// </summary>
        private string toolsKey;
        private Dictionary<string, int> toolsUsedCnt = new Dictionary<string, int>();
        private Vector2Int colourCell;
        private Transform canvas;

        private void Start()
        {
            gameMode = transform.parent.GetComponent<CubeClearBGScp>().gameMode;
            // CUBECLEAR_LIUBIAN plays on a hexagon of side 5 (a 9 x 9 array of axial cells) and
            // clears rows and both diagonals; the other modes on a 10 x 10 square, rows and columns.
            bool hexagon = gameMode == home.GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN;
            pieceShape = hexagon ? CubeClearPieceScp.PieceShape.HEXAGON : CubeClearPieceScp.PieceShape.BOX;
            size = hexagon ? 9 : 10;
            // The hexagon and diamond modes count ten times the points, as their chart thresholds do.
            scoreUnit = hexagon || gameMode == home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI ? 10 : 1;
            valid = new bool[size, size];
            cubes = new CubeClearPieceScp[size, size];
            int half = size / 2;
            for (int c = 0; c < size; c++)
            {
                for (int r = 0; r < size; r++)
                {
                    valid[c, r] = !hexagon || Mathf.Abs(c + r - 2 * half) <= half;
                }
            }
            for (int i = 0; i < size; i++)
            {
                AddLine((c, r) => r == i);
                AddLine((c, r) => c == i);
            }
            for (int k = 0; hexagon && k < 2 * size - 1; k++)
            {
                AddLine((c, r) => c + r == k);
            }

            GameObject canvasObj = GameObject.Find("Canvas");
            canvas = (canvasObj != null ? canvasObj : GameObject.Find("Canvas2")).transform;
            foreach (ToolsButtonScp.ToolsType type in System.Enum.GetValues(typeof(ToolsButtonScp.ToolsType)))
            {
                VideoBGScp.videoPathTools[type] = "CubeClear/Video/" + type.ToString().ToLower();
            }
            scoreRecent = LoadRecord("score_recent");
            scoreHistory = LoadRecord("score_history");
            gameId = System.Guid.NewGuid().ToString("N");

            Debug.Log(string.Format("Block puzzle {0}: drag each blueprint onto the grid; full {1} clear.", gameMode, hexagon ? "rows and diagonals" : "rows and columns"));
            if (gameMode == home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI)
            {
                NewLevel();
                return;
            }
            NewRound();
            ShowScore();
            LogBoard();
        }

        private void Update()
        {
            if (gameOver)
            {
                return;
            }
            Vector3 point = Input.mousePosition;
            if (toolsKey == null)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    dragging = BluePrintAt(point);
                }
                if (dragging != null)
                {
                    dragging.transform.position = World(point, 1);
                    if (Input.GetMouseButtonUp(0))
                    {
                        Drop(dragging, point);
                        dragging = null;
                    }
                }
            }
            else if (Input.GetMouseButtonDown(0) && toolsKey == toolsType.ToString() && ToolsOnCell() && !Panel("ToolsColourImg").activeSelf)
            {
                ToolsTap(point);
            }
        }

        public string GetGameId()
        {
            return gameId;
        }

        private void AddLine(System.Func<int, int, bool> onLine)
        {
            List<Vector2Int> line = new List<Vector2Int>();
            for (int c = 0; c < size; c++)
            {
                for (int r = 0; r < size; r++)
                {
                    if (valid[c, r] && onLine(c, r))
                    {
                        line.Add(new Vector2Int(c, r));
                    }
                }
            }
            if (line.Count > 0)
            {
                lines.Add(line);
            }
        }

        private GameObject Panel(string name)
        {
            return canvas.Find(name).gameObject;
        }

        /// <summary>
        /// Screen offset of a cell from another: a cell is Screen.width / 12 across; on the
        /// hexagon grid each row up shifts half a cell right.
        /// </summary>
        private Vector2 CellOffset(float column, float row)
        {
            float cell = Screen.width / 12f;
            return pieceShape == CubeClearPieceScp.PieceShape.HEXAGON ? new Vector2(column + row / 2, row * 0.866f) * cell : new Vector2(column, row) * cell;
        }

        /// <summary>
        /// The grid is centred at (width / 2, height * 0.6).
        /// </summary>
        private Vector2 CellScreen(int c, int r)
        {
            float half = (size - 1) / 2f;
            return new Vector2(Screen.width / 2f, Screen.height * 0.6f) + CellOffset(c - half, r - half);
        }

        /// <summary>
        /// The three places under the grid, at a sixth, a half and five sixths of the width.
        /// </summary>
        private Vector2 SlotScreen(BluePrintScp.BluePrintLocation location)
        {
            return new Vector2(Screen.width / 6f * (2 * (int)location + 1), Screen.height * 0.2f);
        }

        private Vector3 World(Vector2 point, float depth)
        {
            return new Vector3(SpaceMap.Screen2Unit(point.x, Screen.width), depth, SpaceMap.Screen2Unit(point.y, Screen.height));
        }

        /// <summary>
        /// The cell whose centre is nearest the point, if the point is on the grid.
        /// </summary>
        private bool CellAt(Vector3 point, out Vector2Int cell)
        {
            cell = new Vector2Int(-1, -1);
            float best = Screen.width / 12f * 0.71f;
            for (int c = 0; c < size; c++)
            {
                for (int r = 0; r < size; r++)
                {
                    float distance = Vector2.Distance(point, CellScreen(c, r));
                    if (valid[c, r] && distance < best)
                    {
                        best = distance;
                        cell = new Vector2Int(c, r);
                    }
                }
            }
            return cell.x >= 0;
        }

        private BluePrintScp BluePrintAt(Vector3 point)
        {
            foreach (BluePrintScp bluePrint in bluePrints)
            {
                if (bluePrint == null)
                {
                    continue;
                }
                Vector2 slot = SlotScreen(bluePrint.location);
                if (Mathf.Abs(point.x - slot.x) < Screen.width / 6f && Mathf.Abs(point.y - slot.y) < Screen.height * 0.1f)
                {
                    return bluePrint;
                }
            }
            return null;
        }

        private bool Fits(int shapeId, Vector2Int at)
        {
            int[] cells = BluePrintScp.shapeCells[shapeId];
            for (int i = 0; i < cells.Length; i += 2)
            {
                int c = at.x + cells[i];
                int r = at.y + cells[i + 1];
                if (c < 0 || r < 0 || c >= size || r >= size || !valid[c, r] || cubes[c, r] != null)
                {
                    return false;
                }
            }
            return true;
        }

        private bool AnyFits()
        {
            foreach (BluePrintScp bluePrint in bluePrints)
            {
                for (int c = 0; bluePrint != null && c < size; c++)
                {
                    for (int r = 0; r < size; r++)
                    {
                        if (Fits(bluePrint.shapeId, new Vector2Int(c, r)))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private CubeClearPieceScp NewCube(Transform parent, string name, CubeClearPieceScp.PieceColor color, Vector3 position, bool diamond = false)
        {
            GameObject go = new GameObject(name);
            go.AddComponent<MeshRenderer>();
            go.transform.SetParent(parent);
            go.transform.position = position;
            CubeClearPieceScp cube = go.AddComponent<CubeClearPieceScp>();
            cube.pieceShape = pieceShape;
            cube.diamond = diamond;
            cube.SetColor(color);
            return cube;
        }

        private void SetCube(int c, int r, CubeClearPieceScp.PieceColor color, bool diamond = false)
        {
            cubes[c, r] = NewCube(transform, string.Format("Cube_{0}_{1}", c, r), color, World(CellScreen(c, r), 0), diamond);
        }

        private static CubeClearPieceScp.PieceColor RandomColor()
        {
            return (CubeClearPieceScp.PieceColor)Random.Range(0, System.Enum.GetValues(typeof(CubeClearPieceScp.PieceColor)).Length);
        }

        private void RemoveCube(int c, int r)
        {
            Destroy(cubes[c, r].gameObject);
            cubes[c, r] = null;
        }

        /// <summary>
        /// A NORMAL blueprint takes its place under the grid, in place of one waiting there; a
        /// GIFT one is only a preview, which the gift panel moves and clears.
        /// </summary>
        public BluePrintScp InitOneBluePrint(int shapeId, CubeClearPieceScp.PieceColor color, BluePrintScp.BluePrintLocation location, BluePrintScp.STATUS status)
        {
            GameObject go = new GameObject(status == BluePrintScp.STATUS.GIFT ? "GiftBluePrint" : "BluePrint" + location);
            go.transform.SetParent(transform);
            go.transform.position = World(SlotScreen(location), 1);
            BluePrintScp bluePrint = go.AddComponent<BluePrintScp>();
            bluePrint.shapeId = shapeId;
            bluePrint.color = color;
            bluePrint.location = location;
            bluePrint.status = status;
            int[] cells = BluePrintScp.shapeCells[shapeId];
            for (int i = 0; i < cells.Length; i += 2)
            {
                NewCube(go.transform, "Cube", color, World(SlotScreen(location) + CellOffset(cells[i], cells[i + 1]), 1));
            }
            if (status == BluePrintScp.STATUS.NORMAL)
            {
                if (bluePrints[(int)location] != null)
                {
                    Destroy(bluePrints[(int)location].gameObject);
                }
                bluePrints[(int)location] = bluePrint;
            }
            return bluePrint;
        }

        /// <summary>
        /// Three new blueprints of this grid's shapes at random, or three of the gift's shape.
        /// </summary>
        private void NewRound()
        {
            bool hexagon = pieceShape == CubeClearPieceScp.PieceShape.HEXAGON;
            for (int i = 0; i < bluePrints.Length; i++)
            {
                int shapeId = giftShapeId >= 0 ? giftShapeId : Random.Range(hexagon ? hexagonShapeFirst : 0, hexagon ? BluePrintScp.shapeCells.Length : hexagonShapeFirst);
                InitOneBluePrint(shapeId, BluePrintScp.GetColorOfShapeId(gameMode, shapeId), (BluePrintScp.BluePrintLocation)i, BluePrintScp.STATUS.NORMAL);
            }
            Debug.Log(giftShapeId >= 0 ? "Three new blueprints of the gift's shape." : "Three new blueprints.");
            giftShapeId = -1;
        }

        private void Drop(BluePrintScp bluePrint, Vector3 point)
        {
            Vector2Int cell;
            if (CellAt(point, out cell) && Fits(bluePrint.shapeId, cell))
            {
                Place(bluePrint, cell);
            }
            else
            {
                bluePrint.transform.position = World(SlotScreen(bluePrint.location), 1);
                Debug.Log(string.Format("The {0} blueprint does not fit there and goes back.", bluePrint.location));
            }
        }

        private void Place(BluePrintScp bluePrint, Vector2Int at)
        {
            SaveStep();
            int[] cells = BluePrintScp.shapeCells[bluePrint.shapeId];
            for (int i = 0; i < cells.Length; i += 2)
            {
                SetCube(at.x + cells[i], at.y + cells[i + 1], bluePrint.color);
            }
            int gained = cells.Length / 2 * scoreUnit;
            score += gained;
            bluePrints[(int)bluePrint.location] = null;
            Destroy(bluePrint.gameObject);
            Debug.Log(string.Format("Placed the {0} blueprint (shape {1}, {2}) at column {3}, row {4}: {5} points, score {6}.",
                bluePrint.location, bluePrint.shapeId, bluePrint.color, at.x, at.y, gained, score));
            ClearLines();
            if (System.Array.TrueForAll(bluePrints, b => b == null))
            {
                NewRound();
            }
            AfterChange();
        }

        /// <summary>
        /// Clears every full line at once; the points are the cubes cleared times the lines, so
        /// more lines at once score more, and ten times the square of the diamonds cleared.
        /// </summary>
        private void ClearLines()
        {
            List<List<Vector2Int>> full = lines.FindAll(line => line.TrueForAll(cell => cubes[cell.x, cell.y] != null));
            if (full.Count == 0)
            {
                return;
            }
            HashSet<Vector2Int> cleared = new HashSet<Vector2Int>();
            foreach (List<Vector2Int> line in full)
            {
                cleared.UnionWith(line);
            }
            int diamondCleared = 0;
            foreach (Vector2Int cell in cleared)
            {
                diamondCleared += cubes[cell.x, cell.y].diamond ? 1 : 0;
                RemoveCube(cell.x, cell.y);
            }
            int gained = (cleared.Count * full.Count + 10 * diamondCleared * diamondCleared) * scoreUnit;
            score += gained;
            lineCnt += full.Count;
            cubeCnt += cleared.Count;
            diamondCnt += diamondCleared;
            Debug.Log(string.Format("{0} full line(s) cleared, {1} cubes{2}: {3} points, score {4}.", full.Count, cleared.Count,
                diamondCleared > 0 ? string.Format(", {0} diamond(s)", diamondCleared) : "", gained, score));
            if (full.Count >= 2)
            {
                Panel("PraiseImg").GetComponent<PraiseImgScp>().Show((PraiseImgScp.PraiseType)Mathf.Min(full.Count - 2, 3));
            }
        }

        private void AfterChange()
        {
            ShowScore();
            LogBoard();
            if (gameMode == home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI && DiamondLeft() == 0)
            {
                // The level is passed: its picture for a while, then the panel.
                gameOver = true;
                StartCoroutine(ShowWhile(Panel("PassLevelImg"), 1f, GameOver));
            }
            else if (!AnyFits())
            {
                GameOver();
            }
        }

        private int PassScore(int n)
        {
            return passScoreUnit * n * (n + 1) / 2;
        }

        private int DiamondLeft()
        {
            int left = 0;
            foreach (CubeClearPieceScp cube in cubes)
            {
                left += cube != null && cube.diamond ? 1 : 0;
            }
            return left;
        }

        private IEnumerator ShowWhile(GameObject panel, float seconds, System.Action then)
        {
            panel.SetActive(true);
            LanguageBase.SetLanguage_Image(panel.transform);
            yield return new WaitForSeconds(seconds);
            panel.SetActive(false);
            then();
        }

        /// <summary>
        /// CUBECLEAR_XIAOMIEFANGKUAI: a level on an empty grid with its diamonds on random cells,
        /// and three new blueprints.
        /// </summary>
        private void NewLevel()
        {
            List<Vector2Int> empty = new List<Vector2Int>();
            for (int c = 0; c < size; c++)
            {
                for (int r = 0; r < size; r++)
                {
                    if (cubes[c, r] != null)
                    {
                        RemoveCube(c, r);
                    }
                    empty.Add(new Vector2Int(c, r));
                }
            }
            foreach (Vector2Int cell in Tools.RandomSelect(empty, level + 2))
            {
                SetCube(cell.x, cell.y, RandomColor(), true);
            }
            NewRound();
            levelStart = NewStep();
            ShowLevel();
        }

        /// <summary>
        /// The level and its pass score on the canvas and, for a while, on the round board; the
        /// game goes on from here.
        /// </summary>
        private void ShowLevel()
        {
            gameOver = false;
            steps.Clear();
            Panel("GameOverImg").SetActive(false);
            foreach (Transform trans in new Transform[] { canvas.Find("ScoreLevel"), canvas.Find("ScorePass"), canvas.Find("RoundBoard/ScoreLevel") })
            {
                trans.gameObject.SetActive(true);
                LanguageBase.SetLanguage_Image(trans);
                trans.Find("Text").GetComponent<UnityEngine.UI.Text>().text = (trans.name == "ScorePass" ? PassScore(level) : level).ToString();
            }
            LanguageBase.SetLanguage_Text(canvas.Find("RoundBoard/Info"));
            StartCoroutine(ShowWhile(Panel("RoundBoard"), 2f, () => { }));
            Debug.Log(string.Format("Level {0}: clear the {1} diamonds (*). Pass score {2}.", level, DiamondLeft(), PassScore(level)));
            ShowScore();
            LogBoard();
        }

        /// <summary>
        /// The game-over panel's next button: the next level, the score kept.
        /// </summary>
        public void NextLevel()
        {
            level++;
            NewLevel();
        }

        /// <summary>
        /// The game-over panel's relive button: this level again from its start.
        /// </summary>
        public void Relive()
        {
            BackBoard(levelStart);
            ShowLevel();
        }

        /// <summary>
        /// The mode's score line: lines (cubes in CUBECLEAR_BAOSHI) cleared and the score, and
        /// in CUBECLEAR_XIAOMIEFANGKUAI the diamonds cleared.
        /// </summary>
        private void ShowScore()
        {
            object[] args = new object[] { lineCnt, score };
            if (gameMode == home.GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI)
            {
                args = new object[] { cubeCnt, score };
            }
            else if (gameMode == home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI)
            {
                args = new object[] { lineCnt, diamondCnt, score };
            }
            LanguageBase.SetLanguage_Text(canvas.Find("ScoreInfoText"), null, args);
        }

        /// <summary>
        /// The grid in words, top row first ('.' empty, '*' a diamond, else the colour's initial;
        /// hexagon rows indented as drawn), and the waiting blueprints.
        /// </summary>
        private void LogBoard()
        {
            StringBuilder sb = new StringBuilder("Grid, top row first:\n");
            for (int r = size - 1; r >= 0; r--)
            {
                sb.Append(' ', pieceShape == CubeClearPieceScp.PieceShape.HEXAGON ? Mathf.Abs(r - size / 2) : 0);
                for (int c = 0; c < size; c++)
                {
                    if (valid[c, r])
                    {
                        sb.Append(cubes[c, r] == null ? '.' : cubes[c, r].diamond ? '*' : cubes[c, r].pieceColor.ToString()[0]).Append(' ');
                    }
                }
                sb.Append('\n');
            }
            foreach (BluePrintScp bluePrint in bluePrints)
            {
                if (bluePrint != null)
                {
                    int[] cells = BluePrintScp.shapeCells[bluePrint.shapeId];
                    sb.AppendFormat("{0} blueprint: shape {1}, {2}, cells", bluePrint.location, bluePrint.shapeId, bluePrint.color);
                    for (int i = 0; i < cells.Length; i += 2)
                    {
                        sb.AppendFormat(" ({0},{1})", cells[i], cells[i + 1]);
                    }
                    sb.Append('\n');
                }
            }
            sb.AppendFormat("Score {0}.", score);
            Debug.Log(sb.ToString());
        }

        /// <summary>
        /// The panel when no blueprint fits, or when a CUBECLEAR_XIAOMIEFANGKUAI level is passed;
        /// the game's score so far goes into the records.
        /// </summary>
        private void GameOver()
        {
            gameOver = true;
            Tuple<int, int> record = new Tuple<int, int>(score, Tools.GetTimeStamp(System.DateTime.Now));
            scoreRecent[gameId] = record;
            scoreHistory[gameId] = record;
            // The recent games are kept a little over a month, for the month chart; of all time
            // only the best barNum games, as many as the history chart shows.
            foreach (string id in new List<string>(scoreRecent.Keys))
            {
                if (scoreRecent[id].T2 < record.T2 - 3600 * 24 * 32)
                {
                    scoreRecent.Remove(id);
                }
            }
            List<string> ids = new List<string>(scoreHistory.Keys);
            ids.Sort((x, y) => scoreHistory[y].T1.CompareTo(scoreHistory[x].T1));
            for (int i = ToolsStatisticsImgScp.GetBarNum(); i < ids.Count; i++)
            {
                scoreHistory.Remove(ids[i]);
            }
            SaveRecord("score_recent", scoreRecent);
            SaveRecord("score_history", scoreHistory);
            GameOverImgScp.STATUS status = GameOverImgScp.STATUS.GAMEOVER_NOPUT;
            string format = "Game over: no blueprint fits anywhere. Final score {0}.";
            if (gameMode == home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI && DiamondLeft() == 0)
            {
                status = GameOverImgScp.STATUS.NEXTLEVEL;
                format = "Level {1} passed: no diamond left. Score {0}; the next level's pass score is {3}.";
            }
            else if (gameMode == home.GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI)
            {
                bool pass = score >= PassScore(level);
                status = pass ? GameOverImgScp.STATUS.NEXTLEVEL_NOPUT : GameOverImgScp.STATUS.GAMEOVER_NOSCORE;
                format = pass ? "No blueprint fits anywhere, but the score {0} reaches level {1}'s pass score {2}: level passed; the next level's pass score is {3}."
                    : "No blueprint fits anywhere and the score {0} is below level {1}'s pass score {2}. Game over.";
            }
            Debug.Log(string.Format(format, score, level, PassScore(level), PassScore(level + 1)));
            Panel("GameOverImg").GetComponent<GameOverImgScp>().Show(status, PassScore(level + 1));
        }

        /// <summary>
        /// Kept per mode under "score_recent_MODE" / "score_history_MODE" as "id,score,time;...".
        /// </summary>
        private Dictionary<string, Tuple<int, int>> LoadRecord(string name)
        {
            Dictionary<string, Tuple<int, int>> record = new Dictionary<string, Tuple<int, int>>();
            foreach (string item in PlayerPrefs.GetString(Tools.GetKey(name, gameMode)).Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split(',');
                record[parts[0]] = new Tuple<int, int>(int.Parse(parts[1]), int.Parse(parts[2]));
            }
            return record;
        }

        private void SaveRecord(string name, Dictionary<string, Tuple<int, int>> record)
        {
            List<string> items = new List<string>();
            foreach (KeyValuePair<string, Tuple<int, int>> kvp in record)
            {
                items.Add(string.Format("{0},{1},{2}", kvp.Key, kvp.Value.T1, kvp.Value.T2));
            }
            PlayerPrefs.SetString(Tools.GetKey(name, gameMode), string.Join(";", items.ToArray()));
        }

        private void SaveStep()
        {
            steps.Push(NewStep());
        }

        private Step NewStep()
        {
            Step step = new Step { colors = new int[size, size], diamonds = new bool[size, size], shapeIds = new int[bluePrints.Length], score = score, lineCnt = lineCnt, cubeCnt = cubeCnt, diamondCnt = diamondCnt };
            for (int c = 0; c < size; c++)
            {
                for (int r = 0; r < size; r++)
                {
                    step.colors[c, r] = cubes[c, r] == null ? -1 : (int)cubes[c, r].pieceColor;
                    step.diamonds[c, r] = cubes[c, r] != null && cubes[c, r].diamond;
                }
            }
            for (int i = 0; i < bluePrints.Length; i++)
            {
                step.shapeIds[i] = bluePrints[i] == null ? -1 : bluePrints[i].shapeId;
            }
            return step;
        }

        /// <summary>
        /// Steps back to before the last placement or tool: the grid, the blueprints and the score.
        /// </summary>
        public void BackBoard()
        {
            if (steps.Count == 0)
            {
                Debug.Log("Undo: nothing to step back.");
                return;
            }
            BackBoard(steps.Pop());
            Debug.Log(string.Format("Undo: one step back, score {0}.", score));
        }

        private void BackBoard(Step step)
        {
            for (int c = 0; c < size; c++)
            {
                for (int r = 0; r < size; r++)
                {
                    if (cubes[c, r] != null)
                    {
                        RemoveCube(c, r);
                    }
                    if (step.colors[c, r] >= 0)
                    {
                        SetCube(c, r, (CubeClearPieceScp.PieceColor)step.colors[c, r], step.diamonds[c, r]);
                    }
                }
            }
            for (int i = 0; i < bluePrints.Length; i++)
            {
                if (bluePrints[i] != null)
                {
                    Destroy(bluePrints[i].gameObject);
                    bluePrints[i] = null;
                }
                if (step.shapeIds[i] >= 0)
                {
                    InitOneBluePrint(step.shapeIds[i], BluePrintScp.GetColorOfShapeId(gameMode, step.shapeIds[i]), (BluePrintScp.BluePrintLocation)i, BluePrintScp.STATUS.NORMAL);
                }
            }
            score = step.score;
            lineCnt = step.lineCnt;
            cubeCnt = step.cubeCnt;
            diamondCnt = step.diamondCnt;
        }

        /// <summary>
        /// Takes a tool (the ToolsButtonScp buttons): shows its hint and tips video and opens its
        /// panel; the hammer, add and colour tools wait for a tapped cell.
        /// </summary>
        public void ToolsStart(ToolsButtonScp.ToolsType type)
        {
            if (!ToolsBegin(type.ToString()))
            {
                return;
            }
            toolsType = type;
            ShowClue(type.ToString());
            GameObject videoBG = Panel("VideoBG");
            videoBG.SetActive(true);
            videoBG.GetComponent<VideoBGScp>().PlayToolsTips(type);
            switch (type)
            {
                case ToolsButtonScp.ToolsType.TOOLS_LUCKY:
                    OpenColourPanel(-1);
                    break;
                case ToolsButtonScp.ToolsType.TOOLS_REFRESH:
                    Panel("ToolsRefreshImg").SetActive(true);
                    break;
                case ToolsButtonScp.ToolsType.TOOLS_UNDO:
                    Panel("ToolsUndoImg").SetActive(true);
                    break;
                default:
                    break;
            }
            Debug.Log(string.Format("Tool {0} taken{1}.", type, ToolsOnCell() ? ": tap a cell" : ""));
        }

        private bool ToolsOnCell()
        {
            return toolsType == ToolsButtonScp.ToolsType.TOOLS_HAMMER || toolsType == ToolsButtonScp.ToolsType.TOOLS_ADD || toolsType == ToolsButtonScp.ToolsType.TOOLS_COLOUR;
        }

        /// <summary>
        /// The gift button: the gift panel with its three shapes.
        /// </summary>
        public void ShowGift()
        {
            if (!ToolsBegin("GIFT"))
            {
                return;
            }
            GameObject giftImg = Panel("ToolsGiftImg");
            giftImg.SetActive(true);
            giftImg.GetComponent<ToolsGiftImgScp>().ShowGift();
            Debug.Log("Gift: choose a shape for the next round.");
        }

        private bool ToolsBegin(string key)
        {
            if (gameOver || toolsKey != null)
            {
                return false;
            }
            int used;
            toolsUsedCnt.TryGetValue(key, out used);
            if (used >= toolsUseMax)
            {
                ShowClue(null);
                Debug.Log(string.Format("{0} has been used {1} times this game; no more.", key, used));
                return false;
            }
            toolsKey = key;
            return true;
        }

        /// <summary>
        /// The hint with the tool's text, or with the over-use text when type is null; shown
        /// afresh so its fade starts over.
        /// </summary>
        private void ShowClue(string type)
        {
            GameObject clue = Panel("ToolsOverClueImg");
            LanguageBase.SetLanguage_Text(clue.transform.Find("Text"), type);
            clue.SetActive(false);
            clue.SetActive(true);
        }

        /// <summary>
        /// The colour buttons get this grid's pictures; the tapped cube's own colour is dimmed.
        /// </summary>
        private void OpenColourPanel(int unavailableColor)
        {
            GameObject panel = Panel("ToolsColourImg");
            panel.SetActive(true);
            ToolsColourButtonScp[] buttons = panel.GetComponentsInChildren<ToolsColourButtonScp>();
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].pieceShape = pieceShape;
                buttons[i].SetColor((CubeClearPieceScp.PieceColor)i);
                buttons[i].SetAvailable(i != unavailableColor);
            }
        }

        /// <summary>
        /// A tap while the hammer, add or colour tool is on; off the grid, or on a cell the tool
        /// cannot work on, it ends the tool unused.
        /// </summary>
        private void ToolsTap(Vector3 point)
        {
            Vector2Int cell;
            bool onGrid = CellAt(point, out cell);
            if (!onGrid || (cubes[cell.x, cell.y] == null) != (toolsType == ToolsButtonScp.ToolsType.TOOLS_ADD))
            {
                ToolsRestor(false);
                return;
            }
            switch (toolsType)
            {
                case ToolsButtonScp.ToolsType.TOOLS_HAMMER:
                    SaveStep();
                    RemoveCube(cell.x, cell.y);
                    Debug.Log(string.Format("Hammer: the cube at column {0}, row {1} is gone.", cell.x, cell.y));
                    ToolsRestor(true);
                    break;
                case ToolsButtonScp.ToolsType.TOOLS_ADD:
                    SaveStep();
                    SetCube(cell.x, cell.y, RandomColor());
                    Debug.Log(string.Format("Add: a cube at column {0}, row {1}.", cell.x, cell.y));
                    ClearLines();
                    ToolsRestor(true);
                    break;
                case ToolsButtonScp.ToolsType.TOOLS_COLOUR:
                    colourCell = cell;
                    OpenColourPanel((int)cubes[cell.x, cell.y].pieceColor);
                    break;
                default:
                    break;
            }
        }

        public bool ToolsLucky(CubeClearPieceScp.PieceColor color)
        {
            List<Vector2Int> empty = new List<Vector2Int>();
            for (int c = 0; c < size; c++)
            {
                for (int r = 0; r < size; r++)
                {
                    if (valid[c, r] && cubes[c, r] == null)
                    {
                        empty.Add(new Vector2Int(c, r));
                    }
                }
            }
            if (empty.Count == 0)
            {
                return false;
            }
            SaveStep();
            foreach (Vector2Int cell in Tools.RandomSelect(empty, luckyCubeNum))
            {
                SetCube(cell.x, cell.y, color);
                Debug.Log(string.Format("Lucky: a {0} cube at column {1}, row {2}.", color, cell.x, cell.y));
            }
            ClearLines();
            return true;
        }

        public bool ToolsColour(CubeClearPieceScp.PieceColor color)
        {
            CubeClearPieceScp cube = cubes[colourCell.x, colourCell.y];
            if (cube == null || cube.pieceColor == color)
            {
                return false;
            }
            SaveStep();
            cube.SetColor(color);
            Debug.Log(string.Format("Colour: the cube at column {0}, row {1} is now {2}.", colourCell.x, colourCell.y, color));
            return true;
        }

        public void ToolsGift(ToolsGiftImgScp.AwardType awardType, int awardParam)
        {
            if (awardType == ToolsGiftImgScp.AwardType.BLUEPRINT)
            {
                giftShapeId = awardParam;
                Debug.Log(string.Format("Gift taken: the next round brings three of shape {0}.", awardParam));
            }
        }

        /// <summary>
        /// Ends the tool in progress, counting a use when it succeeded, and closes its panels.
        /// </summary>
        public void ToolsRestor(bool success)
        {
            if (changeBluePrintSuccess)
            {
                changeBluePrintSuccess = false;
                SaveStep();
                NewRound();
            }
            int used;
            toolsUsedCnt.TryGetValue(toolsKey, out used);
            if (success)
            {
                toolsUsedCnt[toolsKey] = ++used;
            }
            Debug.Log(string.Format("{0} {1}; used {2} of {3} times this game.", toolsKey, success ? "done" : "put back unused", used, toolsUseMax));
            foreach (string panel in new string[] { "ToolsColourImg", "ToolsRefreshImg", "ToolsUndoImg", "ToolsGiftImg", "VideoBG" })
            {
                Panel(panel).SetActive(false);
            }
            Panel("ToolsGiftImg").GetComponent<ToolsGiftImgScp>().ClearBluePrint();
            toolsKey = null;
            AfterChange();
        }
    }
}
