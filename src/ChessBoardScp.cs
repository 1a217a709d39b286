/*
 * Runs the board scene: it deals the pieces face down, then alternates turns between player clicks
 * and an AI worker thread, applying rolls and moves to the piece objects under the rules of the
 * game mode. The pieces grid, campTurn, bianshenWaiting and gameOver are the state every step
 * reads. RollPiece and MovePiece record the action before changing the grid, and TurnPlayer then
 * passes the turn and checks for the end. VirtualChessBoard snapshot strings serve undo, save,
 * load and the AI, and grid points are mapped to screen pixels for drawing and hit tests.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using UnityEngine;
using AIScp;
using PlayerScp;
using ToolsScp;
using home;
using ArmyChess;

//棋盘相关变量与函数
public class ChessBoardScp : MonoBehaviour
{
    /// <summary>
    /// The grid size comes from VirtualChessBoard so the scene grid and its snapshots index the
    /// same points.
    /// </summary>
    const int rowNum = VirtualChessBoard.rowNum;
    const int colNum = VirtualChessBoard.colNum;

    //棋盘图片的宽高, 以及格点(0,0)的位置、格点间距、河界宽度(图片像素); 棋盘图片整张放进屏幕并居中
    const float boardWidthPicture = 1080f;
    const float boardHeightPicture = 1920f;
    const float squareXPicture = 140f;
    const float squareYPicture = 215f;
    const float squareWidthPicture = 200f;
    const float squareHeightPicture = 130f;
    const float riverHeightPicture = 60f;

    //每局的变身、让子与悔棋次数
    public const int bianshengCntInit = 3;
    public const int rangziCntInit = 3;
    public const int undoCntInit = 3;

    public Transform piecePrefab;

    public PieceScp.CAMP campPlayer = PieceScp.CAMP.RED;
    public PieceScp.CAMP campAI = PieceScp.CAMP.BLUE;
    /// <summary>
    /// Remaining transforms, handicap removals and undos; Start sets them by game mode and Rebuild
    /// takes them from the snapshot.
    /// </summary>
    public int bianshengCntRed;
    public int bianshengCntBlue;
    public int rangziCntRed;
    public int rangziCntBlue;
    public int undoCntPlayer;
    public GameStarterScp.GAMEMODE gameMode;

    //棋盘位置类型
    public enum ENCAMPMENT
    {
        XINGYIN,//行营
        XIEZUO,//大本营
        DITIEZHAN,//铁路站
        BINGZHAN,//兵站
    }

    //半边棋盘(6行), 第0行为底线
    static readonly ENCAMPMENT[,] halfEncampment = new ENCAMPMENT[6, colNum] {
        { ENCAMPMENT.BINGZHAN, ENCAMPMENT.XIEZUO, ENCAMPMENT.BINGZHAN, ENCAMPMENT.XIEZUO, ENCAMPMENT.BINGZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.BINGZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.BINGZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.BINGZHAN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.BINGZHAN, ENCAMPMENT.XINGYIN, ENCAMPMENT.DITIEZHAN },
        { ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN, ENCAMPMENT.DITIEZHAN },
    };

    Transform[,] pieces = new Transform[rowNum, colNum];
    Player player;
    Player playerAI;
    PieceScp.CAMP campTurn;
    bool gameOver;
    int threadNum = 1;
    /// <summary>
    /// Null while no search is running; Update starts one on the AI's turn and collects it once the
    /// thread has ended.
    /// </summary>
    Thread aiThread;
    /// <summary>
    /// One-slot array the worker writes into; aiThreadNum keeps the thread count of that search for
    /// the log.
    /// </summary>
    PieceAction[] aiResult;
    int aiThreadNum;
    Transform pieceOutlined;

    //变身转盘
    GameObject bianshenImage;
    WheelImageScp wheelImageScp;
    /// <summary>
    /// True from the player's transforming roll until the wheel result is applied; meanwhile it
    /// holds back the AI, clicks, undo and the end check in TurnPlayer.
    /// </summary>
    bool bianshenWaiting;
    Vector2 bianshenRowCol;

    void Start()
    {
        gameMode = (GameStarterScp.GAMEMODE)System.Enum.Parse(typeof(GameStarterScp.GAMEMODE), PlayerPrefs.GetString("game_mode"));
        // Found while still active, because GameObject.Find skips inactive objects; it is hidden
        // only after the wheel script is fetched.
        bianshenImage = GameObject.Find("BianshenImage");
        wheelImageScp = bianshenImage.transform.Find("Wheel").GetComponent<WheelImageScp>();
        bianshenImage.SetActive(false);

        //发牌: 50个棋子背面朝上随机放在行营以外的位置
        List<Tuple<PieceScp.CAMP, PieceScp.ROLE>> pieceList = new List<Tuple<PieceScp.CAMP, PieceScp.ROLE>>();
        // One list entry per piece from the per-camp, per-role counts; the total must equal the
        // number of non-XINGYIN points, since each such point draws one entry.
        foreach (var campNum in new VirtualChessBoard().pieceTotleNum)
        {
            foreach (var roleNum in campNum.Value)
            {
                for (int i = 0; i < roleNum.Value; i++)
                {
                    pieceList.Add(new Tuple<PieceScp.CAMP, PieceScp.ROLE>(campNum.Key, roleNum.Key));
                }
            }
        }
        for (int row = 0; row < rowNum; row++)
        {
            for (int col = 0; col < colNum; col++)
            {
                if (GetEncampment(row, col) == ENCAMPMENT.XINGYIN) continue;
                // Random.Range with ints excludes the upper bound, so idx is a valid index, and
                // each drawn entry is removed so no piece is dealt twice.
                int idx = Random.Range(0, pieceList.Count);
                AddPiece(pieceList[idx].T1, pieceList[idx].T2, PieceScp.STATUS.BACK, row, col);
                pieceList.RemoveAt(idx);
            }
        }

        // Only BAIBIANFANQI gives transforms, to both sides; only RANGZIFANQI gives a handicap,
        // and only to BLUE, which is the AI camp by default.
        bianshengCntRed = bianshengCntBlue = gameMode == GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI ? bianshengCntInit : 0;
        rangziCntRed = 0;
        rangziCntBlue = gameMode == GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI ? rangziCntInit : 0;
        undoCntPlayer = undoCntInit;
        player = new Player(transform, campPlayer);
        playerAI = new Player(transform, campAI);
        campTurn = campPlayer;
        Debug.Log($"New game {gameMode}: Player is {campPlayer} and plays first, AI is {campAI}");
    }

    /// <summary>
    /// Each frame does at most one thing: nothing after game over, else a pending wheel, else the
    /// AI's turn, else a player click.
    /// </summary>
    void Update()
    {
        if (gameOver) return;
        //等待变身转盘停下
        if (bianshenWaiting)
        {
            if (wheelImageScp.status == WheelImageScp.STATUS.WAITOVER)
            {
                // Reset to IDLE so the same stop is not applied twice; the end check runs here
                // because TurnPlayer skips it while the wheel is pending.
                wheelImageScp.status = WheelImageScp.STATUS.IDLE;
                bianshenWaiting = false;
                ChangePiece((int)bianshenRowCol.x, (int)bianshenRowCol.y, wheelImageScp.GetPiece().role);
                StartCoroutine(CloseBianshen());
                CheckGameOver();
            }
            // While the wheel spins nothing else runs, so the AI does not start even if the turn
            // has already passed to it.
            return;
        }
        if (campTurn == campAI)
        {
            if (aiThread == null)
            {
                //翻棋动画结束后AI开始思考
                foreach (Transform piece in pieces)
                {
                    // A piece still turning over puts the start off to a later frame.
                    if (piece != null && piece.GetComponent<PieceScp>().GetStatus() == PieceScp.STATUS.ROLLING) return;
                }
                StartAI();
            }
            else if (!aiThread.IsAlive)
            {
                // Read only once the worker has ended, so its write to aiResult[0] is complete.
                PieceAction pieceAction = aiResult[0];
                aiThread = null;
                //各线程搜索的动作总数和使用数
                for (int i = 0; i < aiThreadNum; i++) Debug.Log($"AI thread {i}: {playerAI.AIEffect(i).T1} action(s) searched, {playerAI.AIEffect(i).T2} used");
                PlayAI(pieceAction);
            }
        }
        else if (Input.GetMouseButtonDown(0))
        {
            // Mouse position has its origin at bottom left, like RowCol2Screen; a click hits a
            // point within half a square's width and height of its centre, and the first match
            // wins.
            Vector3 pos = Input.mousePosition;
            for (int row = 0; row < rowNum; row++)
            {
                for (int col = 0; col < colNum; col++)
                {
                    Vector3 center = RowCol2Screen(new Vector2(row, col));
                    if (Mathf.Abs(pos.x - center.x) <= WidthPicture2Screen(squareWidthPicture) / 2
                        && Mathf.Abs(pos.y - center.y) <= HeightPicture2Screen(squareHeightPicture) / 2)
                    {
                        player.OnClick(row, col);
                        return;
                    }
                }
            }
        }
    }

    //AI在工作线程中思考, 不接触引擎对象
    void StartAI()
    {
        // The snapshot and the recent actions copied into it are built on the main thread before
        // the worker starts.
        VirtualChessBoard vChessBoard = VirtualChessBoard.Create(this);
        foreach (PieceAction pieceAction in VirtualChessBoardRecord.GetPieceActions())
        {
            vChessBoard.RecordPieceAction(pieceAction);
        }
        // Locals are captured so the worker never reads fields: after Rebuild replaces playerAI
        // and clears aiThread, an old worker writes only into its own result array, which Update
        // no longer reads.
        Player ai = playerAI;
        int num = aiThreadNum = threadNum;
        PieceAction[] result = new PieceAction[1];
        aiResult = result;
        aiThread = new Thread(() => { result[0] = ai.AIRun(vChessBoard, num); });
        aiThread.IsBackground = true;
        aiThread.Start();
    }

    void PlayAI(PieceAction pieceAction)
    {
        // A missing, NONE or REMOVE result means the AI has no move, and the player wins.
        if (pieceAction == null || pieceAction.id == PieceAction.ID.NONE || pieceAction.id == PieceAction.ID.REMOVE)
        {
            GameOver(campPlayer, "AI has nothing to do");
            return;
        }
        if (pieceAction.id == PieceAction.ID.MOVE)
        {
            int rowFrom = (int)pieceAction.move.x, colFrom = (int)pieceAction.move.y;
            int rowTo = (int)pieceAction.move.z, colTo = (int)pieceAction.move.w;
            // -1 marks an empty target; an occupied one is judged by PieceScp.Compare on a fresh
            // snapshot, giving the code MovePiece expects.
            int attackRes = -1;
            if (pieces[rowTo, colTo] != null)
            {
                VirtualChessBoard vChessBoard = VirtualChessBoard.Create(this);
                attackRes = PieceScp.Compare(vChessBoard, vChessBoard.pieces[rowFrom, colFrom], vChessBoard.pieces[rowTo, colTo]);
            }
            MovePiece(rowFrom, colFrom, rowTo, colTo, attackRes);
        }
        else
        {
            RollPiece((int)pieceAction.roll.x, (int)pieceAction.roll.y);
        }
        TurnPlayer();
    }

    string Who(PieceScp.CAMP camp) { return camp == campPlayer ? "Player" : "AI"; }

    //用户的每一步之前记录棋局, 用于悔棋
    void RecordAction(PieceAction pieceAction)
    {
        // Called before the grid changes. AI actions go only into the action list, so popping the
        // last snapshot also rewinds the AI's reply.
        if (campTurn == campPlayer)
        {
            VirtualChessBoardRecord.RecordChessBoard(VirtualChessBoard.Create(this).ToString());
        }
        VirtualChessBoardRecord.RecordPieceAction(pieceAction);
        DeOutline();
    }

    Transform AddPiece(PieceScp.CAMP camp, PieceScp.ROLE role, PieceScp.STATUS status, int row, int col)
    {
        //背面的棋子绕前方轴翻过来, 翻棋时转回正面
        Quaternion rotation = status == PieceScp.STATUS.BACK ? Quaternion.Euler(0, 0, 180) : Quaternion.identity;
        Transform piece = Instantiate(piecePrefab, transform.position, rotation, transform);
        PieceScp pieceScp = piece.GetComponent<PieceScp>();
        pieceScp.InitParam(transform, camp, role, status, new Vector2(row, col));
        pieceScp.Move(row, col);
        // The slot is overwritten, so callers either empty it first or fill an empty point.
        pieces[row, col] = piece;
        return piece;
    }

    void RemovePiece(int row, int col)
    {
        // Destroy takes effect at the end of the frame, but the slot is cleared at once so later
        // steps in this frame see an empty point.
        Destroy(pieces[row, col].gameObject);
        pieces[row, col] = null;
    }

    public Transform GetPiece(int row, int col)
    {
        return pieces[row, col];
    }

    //翻棋, 含百变与让子的规则
    public void RollPiece(int row, int col)
    {
        // Camp and role are read and the action is recorded before Rolling, so the undo snapshot
        // still has the piece face down.
        PieceScp pieceScp = pieces[row, col].GetComponent<PieceScp>();
        PieceScp.CAMP camp = pieceScp.GetCamp();
        PieceScp.ROLE role = pieceScp.GetRole();
        RecordAction(new PieceAction { id = PieceAction.ID.ROLL, camp = campTurn, roll = new Vector2(row, col) });
        pieceScp.Rolling();
        Debug.Log($"{Who(campTurn)} turns over ({row}, {col}): {camp} {role}");

        // Transform: in BAIBIANFANQI, the side to move flips its own non-flag piece while it still
        // has transforms left.
        if (gameMode == GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI && camp == campTurn && role != PieceScp.ROLE.JUNQI
            && (camp == PieceScp.CAMP.RED ? bianshengCntRed : bianshengCntBlue) > 0)
        {
            if (camp == PieceScp.CAMP.RED) bianshengCntRed--;
            else bianshengCntBlue--;
            List<PieceScp.ROLE> roleList = new List<PieceScp.ROLE>();
            // Every ROLE from DILEI to GONGBING in enum order is a candidate.
            for (PieceScp.ROLE r = PieceScp.ROLE.DILEI; r <= PieceScp.ROLE.GONGBING; r++) roleList.Add(r);
            // The player picks with the wheel and Update finishes the change later; the AI's piece
            // changes at once to a random candidate.
            if (camp == campPlayer)
            {
                bianshenImage.SetActive(true);
                wheelImageScp.InitWheel(camp, roleList);
                wheelImageScp.StartWheel();
                bianshenRowCol = new Vector2(row, col);
                bianshenWaiting = true;
                Debug.Log("Player transforms the piece: stop the wheel");
            }
            else
            {
                ChangePiece(row, col, roleList[Random.Range(0, roleList.Count)]);
            }
        }
        else if (gameMode == GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI && campTurn == campPlayer && camp == campAI
            && role != PieceScp.ROLE.JUNQI && (camp == PieceScp.CAMP.RED ? rangziCntRed : rangziCntBlue) > 0)
        {
            // Handicap: when the player flips an AI piece other than the flag while the AI camp
            // has removals left, that piece leaves the board right after flipping.
            if (camp == PieceScp.CAMP.RED) rangziCntRed--;
            else rangziCntBlue--;
            RemovePiece(row, col);
            Debug.Log($"AI's handicap: {camp} {role} at ({row}, {col}) leaves the board");
        }
    }

    //扑旧变新: 棋子变为新的角色
    void ChangePiece(int row, int col, PieceScp.ROLE roleNew)
    {
        PieceScp pieceScp = pieces[row, col].GetComponent<PieceScp>();
        PieceScp.CAMP camp = pieceScp.GetCamp();
        PieceScp.ROLE roleOld = pieceScp.GetRole();
        // Logged as ROLLANDCHANGE with the old role, so the action list keeps what the piece was
        // before it became roleNew.
        VirtualChessBoardRecord.RecordPieceAction(new PieceAction { id = PieceAction.ID.ROLLANDCHANGE, camp = camp, role = roleOld, roll = new Vector2(row, col) });
        RemovePiece(row, col);
        AddPiece(camp, roleNew, PieceScp.STATUS.FRONT, row, col);
        Debug.Log($"{Who(camp)}'s {camp} {roleOld} at ({row}, {col}) becomes {roleNew}");
    }

    IEnumerator CloseBianshen()
    {
        yield return new WaitForSeconds(1.0f);
        wheelImageScp.ClearWheel();
        bianshenImage.SetActive(false);
    }

    //走棋: attackRes为-1走到空位, 0同归于尽, 大于0吃掉目标
    public void MovePiece(int rowFrom, int colFrom, int rowTo, int colTo, int attackRes)
    {
        // The action is recorded before any piece leaves the grid.
        PieceScp pieceFrom = pieces[rowFrom, colFrom].GetComponent<PieceScp>();
        RecordAction(new PieceAction { id = PieceAction.ID.MOVE, camp = campTurn, role = pieceFrom.GetRole(), move = new Vector4(rowFrom, colFrom, rowTo, colTo) });
        string what = $"{Who(campTurn)}'s {pieceFrom.GetCamp()} {pieceFrom.GetRole()} ({rowFrom}, {colFrom})";
        if (attackRes < 0)
        {
            Debug.Log($"{what} moves to ({rowTo}, {colTo})");
        }
        else
        {
            PieceScp pieceTo = pieces[rowTo, colTo].GetComponent<PieceScp>();
            string target = $"{pieceTo.GetCamp()} {pieceTo.GetRole()} ({rowTo}, {colTo})";
            // The target always leaves; with attackRes 0 the attacker leaves too and the method
            // returns before any move.
            RemovePiece(rowTo, colTo);
            if (attackRes == 0)
            {
                RemovePiece(rowFrom, colFrom);
                Debug.Log($"{what} attacks {target}: both are removed");
                return;
            }
            Debug.Log($"{what} attacks {target}: takes it");
        }
        // The slot moves before pieceFrom.Move so the grid already shows the piece at its target.
        pieces[rowTo, colTo] = pieces[rowFrom, colFrom];
        pieces[rowFrom, colFrom] = null;
        pieceFrom.Move(rowTo, colTo);
    }

    public void AddOutline(int row, int col)
    {
        DeOutline();
        pieceOutlined = pieces[row, col];
        pieceOutlined.GetComponent<PieceScp>().AddOutline();
    }

    public void ZoomOutline(int row, int col, bool zoom)
    {
        pieces[row, col].GetComponent<PieceScp>().ZoomOutline(zoom);
    }

    void DeOutline()
    {
        if (pieceOutlined != null) pieceOutlined.GetComponent<PieceScp>().DeOutline();
        pieceOutlined = null;
    }

    //交换走棋方
    public void TurnPlayer()
    {
        // The end check runs after the turn flips, so "nothing to do" is tested for the side now
        // to move; it is skipped while a wheel is pending because that piece's role is not final.
        campTurn = campTurn == campPlayer ? campAI : campPlayer;
        if (!bianshenWaiting) CheckGameOver();
        if (!gameOver) Debug.Log($"{Who(campTurn)}'s turn");
    }

    //军旗被夺或走棋方无棋可走时结束
    void CheckGameOver()
    {
        // The AI's flag is checked before the player's; with both flags present, a side to move
        // with no action loses.
        VirtualChessBoard vChessBoard = VirtualChessBoard.Create(this);
        if (vChessBoard.GetPieceNum(campAI, PieceScp.ROLE.JUNQI) <= 0) GameOver(campPlayer, "AI's flag is taken");
        else if (vChessBoard.GetPieceNum(campPlayer, PieceScp.ROLE.JUNQI) <= 0) GameOver(campAI, "Player's flag is taken");
        else if (vChessBoard.GenPieceAction(campTurn).Count <= 0) GameOver(campTurn == campPlayer ? campAI : campPlayer, $"{Who(campTurn)} has nothing to do");
    }

    void GameOver(PieceScp.CAMP campWin, string reason)
    {
        gameOver = true;
        Debug.Log($"Game over: {Who(campWin)} ({campWin}) wins, {reason}");
    }

    //悔棋: 回到用户上一步之前
    public void Undo()
    {
        // Allowed only on the player's turn with no wheel pending, which also keeps undo away from
        // a running AI search.
        if (campTurn != campPlayer || bianshenWaiting) return;
        string chessBoardStr = VirtualChessBoardRecord.UndoChessBoard();
        if (chessBoardStr == null)
        {
            Debug.Log("Nothing to undo");
            return;
        }
        // The decrement is taken before Rebuild because Rebuild loads undoCntPlayer from the
        // snapshot: with 3 left and a snapshot holding 3, the count ends at 2.
        int undoCnt = undoCntPlayer - 1;
        Rebuild(chessBoardStr);
        undoCntPlayer = undoCnt;
        SetUndoCount();
        Debug.Log($"Player undoes the last turn; {undoCntPlayer} undo(s) left");
    }

    public void ResetUndo()
    {
        undoCntPlayer = undoCntInit;
        SetUndoCount();
        Debug.Log($"Undos reset to {undoCntPlayer}");
    }

    void SetUndoCount()
    {
        GameObject.Find("Undo").GetComponent<UndoButtonScp>().SetUndoCount(undoCntPlayer);
    }

    public void Save(string filePath)
    {
        File.WriteAllText(filePath, VirtualChessBoard.Create(this).ToString());
        Debug.Log($"Board saved to {filePath}");
    }

    public void Load(string filePath)
    {
        // The history is cleared after Rebuild, since its snapshots belong to the old game; the
        // undo count comes from the file.
        Rebuild(File.ReadAllText(filePath));
        VirtualChessBoardRecord.reset();
        SetUndoCount();
        Debug.Log($"Board loaded from {filePath}, Player to play");
    }

    //由棋局文本重建棋子、阵营与计数, 轮到用户
    void Rebuild(string chessBoardStr)
    {
        // The string is parsed first; then every old object is destroyed and a new array made,
        // since Destroy leaves objects in place until the frame ends.
        VirtualChessBoard vChessBoard = new VirtualChessBoard(chessBoardStr);
        foreach (Transform piece in pieces)
        {
            if (piece != null) Destroy(piece.gameObject);
        }
        pieces = new Transform[rowNum, colNum];
        pieceOutlined = null;
        foreach (VirtualPiece virtualPiece in vChessBoard.PieceIter())
        {
            AddPiece(virtualPiece.camp, virtualPiece.role, virtualPiece.status, (int)virtualPiece.rowCol.x, (int)virtualPiece.rowCol.y);
        }
        campPlayer = vChessBoard.campPlayer;
        campAI = vChessBoard.campAI;
        bianshengCntRed = vChessBoard.bianshengCntRed;
        bianshengCntBlue = vChessBoard.bianshengCntBlue;
        rangziCntRed = vChessBoard.rangziCntRed;
        rangziCntBlue = vChessBoard.rangziCntBlue;
        undoCntPlayer = vChessBoard.undoCntPlayer;
        player = new Player(transform, campPlayer);
        playerAI = new Player(transform, campAI);
        campTurn = campPlayer;
        //打开的变身转盘随之关闭, 新棋局没有要变身的棋子
        if (bianshenWaiting) { bianshenWaiting = false; wheelImageScp.ClearWheel(); bianshenImage.SetActive(false); }
        // Clearing aiThread drops any running search; its late answer lands in an array Update no
        // longer reads.
        aiThread = null;
        gameOver = false;
    }

    public void SetThreadNum(int threadNum)
    {
        this.threadNum = threadNum;
        Debug.Log($"AI thinks with {threadNum} thread(s)");
    }

    /// <summary>
    /// The picture fits the screen by the smaller ratio: on 720x1920 it is min(720/1080, 1920/1920)
    /// = 0.667.
    /// </summary>
    float ScalePicture2Screen() { return Mathf.Min(Screen.width / boardWidthPicture, Screen.height / boardHeightPicture); }
    public float WidthPicture2Screen(float widthPicture) { return SpaceMap.Picture2Screen(widthPicture, ScalePicture2Screen()); }
    public float HeightPicture2Screen(float heightPicture) { return SpaceMap.Picture2Screen(heightPicture, ScalePicture2Screen()); }

    //格点中心的屏幕位置(像素, 左下角为原点); 棋盘图片居中
    public Vector3 RowCol2Screen(Vector2 rowCol)
    {
        // Column gives picture x and row gives picture y, measured from the picture's top, and
        // rows from 6 up add the river gap. Row 6, column 0 gives x 140 and y 215 + 780 + 60 =
        // 1055. The offsets from the picture centre, -400 and 960 - 1055 = -95, are converted to
        // screen units and added to the screen centre.
        float xPicture = squareXPicture + rowCol.y * squareWidthPicture;
        float yPicture = squareYPicture + rowCol.x * squareHeightPicture + (rowCol.x >= 6 ? riverHeightPicture : 0);
        return new Vector3(Screen.width / 2f + WidthPicture2Screen(xPicture - boardWidthPicture / 2), Screen.height / 2f + HeightPicture2Screen(boardHeightPicture / 2 - yPicture), 0);
    }
    public float WidthScreen2Unit(float xScreen) { return SpaceMap.Screen2Unit(xScreen, Screen.width); }
    public float HeightScreen2Unit(float yScreen) { return SpaceMap.Screen2Unit(yScreen, Screen.height); }

    //位置类型
    public static ENCAMPMENT GetEncampment(int row, int col)
    {
        // Rows from 6 up read halfEncampment mirrored: row rowNum - 1 reads row 0, the baseline.
        return halfEncampment[row < 6 ? row : rowNum - 1 - row, col];
    }

    //相邻的位置(上下左右, 行营再连四个斜角; 第1,3列不过河界)
    public static List<Vector2> GetNeighbour(int row, int col)
    {
        List<Vector2> neighbour = new List<Vector2>();
        for (int dr = -1; dr <= 1; dr++)
        {
            for (int dc = -1; dc <= 1; dc++)
            {
                if (dr == 0 && dc == 0) continue;
                int r = row + dr, c = col + dc;
                if (r < 0 || r >= rowNum || c < 0 || c >= colNum) continue;
                // A diagonal step counts only when one of its ends is a XINGYIN. A vertical step
                // with row + r == 11 crosses between rows 5 and 6 and is dropped for columns 1 and
                // 3, so (5, 1) to (6, 1) is not a neighbour while (5, 0) to (6, 0) is.
                if (dr != 0 && dc != 0)
                {
                    //斜角只连行营
                    if (GetEncampment(row, col) != ENCAMPMENT.XINGYIN && GetEncampment(r, c) != ENCAMPMENT.XINGYIN) continue;
                }
                else if (dr != 0 && row + r == 11 && (col == 1 || col == 3)) continue;
                neighbour.Add(new Vector2(r, c));
            }
        }
        return neighbour;
    }
}
