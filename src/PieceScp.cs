/*
 * Holds one board piece's camp, role, status and square, draws it in 3D, and supplies the static
 * attack rule and key helpers. InitParam has to run before Start. Start picks the layer, finds the
 * Camp, Role and Outline children, loads their textures from the path tables, makes the role and
 * outline materials alpha-tested, and sizes the piece from picture dimensions converted by
 * ChessBoardScp. FixedUpdate turns a ROLLING piece until it faces up, then marks it FRONT. Compare
 * settles attacks on VirtualPiece data, and GetKey builds the underscore-joined keys that index
 * roleResourcePath.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using AIScp;
using UnityEngine.UI;

//棋子相关变量与函数
public class PieceScp : MonoBehaviour
{
    //棋子图片的宽高
    public const float pieceWidthPicture = 187.2f;
    /// <summary>
    /// Together with pieceWidthPicture, this is converted to screen size in Start and divided by
    /// 100 to give the local scale.
    /// </summary>
    public const float pieceHeightPicture = 93.6f;

    //经过操作后定义为私有量
    STATUS status;
    CAMP camp;
    ROLE role;
    Transform outLine;
    Transform campTrans;
    Transform roleTrans;
    Transform chessBoard;
    ChessBoardScp chessBoardScp;
    Vector2 rowCol;//棋子所在位置
    static public string outlinePath = "ArmyChess/ChessBoard/xuanzekuang";
    /// <summary>
    /// Only NONE, RED and BLUE have entries, so a BOTH piece would make the lookup in Start throw
    /// KeyNotFoundException.
    /// </summary>
    static public Dictionary<CAMP, string> colorResourcePath = new Dictionary<CAMP, string>()
    {
        {CAMP.NONE,"ArmyChess/ChessBoard/qizihui2" },
        {CAMP.RED,"ArmyChess/ChessBoard/qizihong" },
        {CAMP.BLUE,"ArmyChess/ChessBoard/qizilan" },
    };
    /// <summary>
    /// Keys come from GetKey(camp, role); for example, RED and SILING give "RED_SILING". UNKNOWN
    /// roles and NONE or BOTH camps have no entry.
    /// </summary>
    static public Dictionary<string, string> roleResourcePath = new Dictionary<string, string>()
    {
        {GetKey(CAMP.RED,ROLE.JUNQI),"ArmyChess/ChessBoard/junqi01"},
        {GetKey(CAMP.RED,ROLE.SILING),"ArmyChess/ChessBoard/siling01"},
        {GetKey(CAMP.RED,ROLE.JUNZHANG),"ArmyChess/ChessBoard/junzhang01"},
        {GetKey(CAMP.RED,ROLE.SIZHANG),"ArmyChess/ChessBoard/shizhang01"},
        {GetKey(CAMP.RED,ROLE.LVZHANG) ,"ArmyChess/ChessBoard/lvzhang01"},
        {GetKey(CAMP.RED,ROLE.TUANZHANG),"ArmyChess/ChessBoard/tuanzhang01"},
        {GetKey(CAMP.RED,ROLE.YINZHANG),"ArmyChess/ChessBoard/yingzhang01"},
        {GetKey(CAMP.RED,ROLE.LIANZHANG),"ArmyChess/ChessBoard/lianzhang01"},
        {GetKey(CAMP.RED,ROLE.PAIZHANG),"ArmyChess/ChessBoard/paizhang01"},
        {GetKey(CAMP.RED,ROLE.GONGBING),"ArmyChess/ChessBoard/gongbing01"},
        {GetKey(CAMP.RED,ROLE.DILEI),"ArmyChess/ChessBoard/dilei01"},
        {GetKey(CAMP.RED,ROLE.ZHADAN),"ArmyChess/ChessBoard/zhadan01"},

        {GetKey(CAMP.BLUE,ROLE.JUNQI),"ArmyChess/ChessBoard/junqi"},
        {GetKey(CAMP.BLUE,ROLE.SILING),"ArmyChess/ChessBoard/siling"},
        {GetKey(CAMP.BLUE,ROLE.JUNZHANG),"ArmyChess/ChessBoard/junzhang"},
        {GetKey(CAMP.BLUE,ROLE.SIZHANG),"ArmyChess/ChessBoard/shizhang"},
        {GetKey(CAMP.BLUE,ROLE.LVZHANG), "ArmyChess/ChessBoard/lvzhang"},
        {GetKey(CAMP.BLUE,ROLE.TUANZHANG),"ArmyChess/ChessBoard/tuanzhang"},
        {GetKey(CAMP.BLUE,ROLE.YINZHANG),"ArmyChess/ChessBoard/yingzhang"},
        {GetKey(CAMP.BLUE,ROLE.LIANZHANG),"ArmyChess/ChessBoard/lianzhang"},
        {GetKey(CAMP.BLUE,ROLE.PAIZHANG),"ArmyChess/ChessBoard/paizhang"},
        {GetKey(CAMP.BLUE,ROLE.GONGBING),"ArmyChess/ChessBoard/gongbing"},
        {GetKey(CAMP.BLUE,ROLE.DILEI),"ArmyChess/ChessBoard/dilei"},
        {GetKey(CAMP.BLUE,ROLE.ZHADAN),"ArmyChess/ChessBoard/zhadan"},
    };

    bool outLineIni;
    /// <summary>
    /// A negative value means Start uses the Default layer, so SetLayer has to be called before
    /// Start to take effect.
    /// </summary>
    int layer = -1;//适配3D的相机
    float scale = 1.0f;
    public enum CAMP
    {
        NONE,//灰
        BOTH,
        RED,//红
        BLUE,//蓝
    }
    /// <summary>
    /// The declaration order carries meaning: Compare subtracts role values, so from SILING down to
    /// GONGBING a lower value beats a higher one.
    /// </summary>
    public enum ROLE
    {
        UNKNOWN,//未知
        JUNQI,//军旗
        DILEI,//地雷
        ZHADAN,//炸弹
        SILING,//司令
        JUNZHANG,//军长
        SIZHANG,//师长
        LVZHANG,//旅长
        TUANZHANG,//团长
        YINZHANG,//营长
        LIANZHANG,//连长
        PAIZHANG,//排长
        GONGBING//工兵
    }
    public enum STATUS
    {
        BACK = 0,
        ROLLING = 1,
        FRONT = 2,
        DEAD = 3,
    }
    public void InitParam(Transform _chessBoard, CAMP _camp, ROLE _role, STATUS _status, Vector2 _rowCol, bool _outLineIni = false)
    {
        chessBoard = _chessBoard;
        chessBoardScp = chessBoard.GetComponent<ChessBoardScp>();
        status = _status;
        camp = _camp;
        role = _role;
        rowCol = _rowCol;
        outLineIni = _outLineIni;
    }
    /// <summary>
    /// The shared overload runs first, and the scale is then set on top of it.
    /// </summary>
    public void InitParam(Transform _chessBoard, CAMP _camp, ROLE _role, STATUS _status, Vector2 _rowCol, float _scale, bool _outLineIni = false)
    {
        InitParam(_chessBoard, _camp, _role, _status, _rowCol, _outLineIni);
        scale = _scale;
    }
    // Start is called before the first frame update
    void Start()
    {
        int packLayer = layer < 0 ? LayerMask.NameToLayer("Default") : layer;
        gameObject.layer = packLayer;
        //找到这个棋子的相关不同图层（阵营，种类，选中框）
        foreach (Transform child in transform)
        {
            if (child.name == "Camp")
            {
                campTrans = child;
                campTrans.gameObject.layer = packLayer;
            }
            if (child.name == "Role")
            {
                roleTrans = child;
                roleTrans.gameObject.layer = packLayer;
            }
            if (child.name == "Outline")
            {
                outLine = child;
                outLine.gameObject.layer = packLayer;
            }
        }

        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        string colorPath = colorResourcePath[CAMP.NONE];
        // The body always uses the NONE texture, and the Camp layer carries the piece's real camp.
        meshRenderer.material.mainTexture = (Texture)Resources.Load(colorPath);

        MeshRenderer campRenderer = campTrans.GetComponent<MeshRenderer>();
        colorPath = colorResourcePath[camp];
        campRenderer.material.mainTexture = (Texture)Resources.Load(colorPath);

        MeshRenderer roleRenderer = roleTrans.GetComponent<MeshRenderer>();
        roleRenderer.material.mainTexture = (Texture)
            Resources.Load(roleResourcePath[GetKey(camp, role)]);

        MeshRenderer outlineRenderer = outLine.GetComponent<MeshRenderer>();
        outlineRenderer.material.mainTexture = (Texture)Resources.Load(outlinePath);

        // Alpha-test keyword, blend One/Zero and depth writes give cutout rendering; 2450 is
        // Unity's AlphaTest render queue.
        roleRenderer.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
        roleRenderer.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
        roleRenderer.material.SetInt("_ZWrite", 1);
        roleRenderer.material.EnableKeyword("_ALPHATEST_ON");
        roleRenderer.material.DisableKeyword("_ALPHABLEND_ON");
        roleRenderer.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
        roleRenderer.material.renderQueue = 2450;
        outlineRenderer.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
        outlineRenderer.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
        outlineRenderer.material.SetInt("_ZWrite", 1);
        outlineRenderer.material.EnableKeyword("_ALPHATEST_ON");
        outlineRenderer.material.DisableKeyword("_ALPHABLEND_ON");
        outlineRenderer.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
        outlineRenderer.material.renderQueue = 2450;

        outLine.gameObject.SetActive(outLineIni);
        //缩放
        float pieceWidth = chessBoardScp.WidthPicture2Screen(pieceWidthPicture);
        float pieceHeight = chessBoardScp.HeightPicture2Screen(pieceHeightPicture);
        // Depth uses the height value, so the piece is as deep as it is tall.
        transform.localScale = new Vector3(pieceWidth / 100, pieceHeight / 100, pieceHeight / 100);
        transform.localScale *= scale;
    }

    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {
        // Above 5 degrees off world up, the piece turns 20% of the remaining angle per fixed step;
        // for example, 90 degrees gives an 18-degree turn. At 5 or less it switches to FRONT and
        // turns the full remaining angle once.
        if (status.Equals(STATUS.ROLLING))
        {
            float dTheta = Vector3.Angle(transform.up, Vector3.up);
            if (dTheta <= 5.0) status = STATUS.FRONT;
            else dTheta *= 0.2f;
            transform.Rotate(Vector3.forward * dTheta, Space.Self);
        }
    }
    //设置层级
    public void SetLayer(int _layer) { layer = _layer; }

    public void Move(int row, int col)//在对局中的棋子移动
    {
        // The row and column are mapped to a screen point and then to world x and z, while the
        // height stays unchanged; rowCol is updated after the move.
        Vector3 upleft = chessBoardScp.RowCol2Screen(new Vector2(row, col));

        float xUnit = chessBoardScp.WidthScreen2Unit(upleft.x);
        float zUnit = chessBoardScp.HeightScreen2Unit(upleft.y);
        transform.position = new Vector3(xUnit, transform.position.y, zUnit);

        rowCol = new Vector2(row, col);
    }
    public static int Compare(VirtualChessBoard chessBoard, VirtualPiece pieceFrom, VirtualPiece pieceTo)
    {
        //该函数将返回1，0，-1用于开战，分别表示攻击方胜，平局，败
        //攻击军旗地雷情况
        ROLE role = pieceFrom.role;

        // The checks run in a set order. A flag or mine attacker, a face-down target and a
        // same-camp target all lose. A null target, meaning an empty square, returns 1 before any
        // role is read.
        if (role == ROLE.JUNQI || role == ROLE.DILEI)
        {
            return -1;
        }
        if (pieceTo == null)
        {
            return 1;
        }
        if(pieceTo.status== STATUS.BACK)
        {
            return -1;
        }
        ROLE roleTo = pieceTo.role;
        ChessBoardScp.ENCAMPMENT encampFrom = ChessBoardScp.GetEncampment((int)pieceFrom.rowCol.x,
            (int)pieceFrom.rowCol.y);
        ChessBoardScp.ENCAMPMENT encampTo = ChessBoardScp.GetEncampment((int)pieceTo.rowCol.x,
            (int)pieceTo.rowCol.y);
        CAMP campFrom = pieceFrom.camp;
        CAMP campTo = pieceTo.camp;

        if (campFrom == campTo)
        {
            return -1;
        }

        //对战结果代码
        int attackRes = (int)roleTo - (int)role;

        if (role == ROLE.ZHADAN || roleTo == ROLE.ZHADAN)//炸弹判断
        {
            attackRes = 0;
        }
        // This runs after the bomb rule, so even a bomb gets -1 against a non-flag, non-mine piece
        // on a XINGYIN square.
        if (encampTo == ChessBoardScp.ENCAMPMENT.XINGYIN)//攻击目标在行营中，地雷、军旗不能走
        {
            if (roleTo != ROLE.JUNQI && roleTo != ROLE.DILEI)
                attackRes = -1;
        }
        if (roleTo == ROLE.DILEI)//地雷处理
        {
            // Mines override the earlier results: GONGBING clears one, ZHADAN trades with it, and
            // any other attacker loses.
            attackRes = -1;
            if (role == ROLE.GONGBING) attackRes = 1;
            else if (role == ROLE.ZHADAN) attackRes = 0;
        }
        if (roleTo == ROLE.JUNQI)//军旗处理
        {
            // Flags override everything before them, so a bomb attacking a flag gets -1. Only
            // GONGBING wins, and only once IsDileiClear holds for the flag's camp.
            attackRes = -1;
            //含工兵情况，在模拟的棋局中，地雷未被清除应该也算另类特殊情况
            if (pieceFrom.role == ROLE.GONGBING &&
                chessBoard.IsDileiClear(pieceTo.camp) == true) attackRes = 1;
        }
        return attackRes;
    }

    //操作棋子的相关内容
    public STATUS GetStatus()
    {
        return status;
    }
    public CAMP GetCamp() { return camp; }
    public ROLE GetRole() { return role; }
    public Vector2 GetRowCol() { return this.rowCol; }
    public void Rolling() { status = STATUS.ROLLING; }
    public void AddOutline()
    {
        // The pulse is switched off first, so the outline shows at its base size.
        outLine.GetComponent<PieceOutlineScp>().SetZoom(false);
        outLine.gameObject.SetActive(true);
    }
    public void ZoomOutline(bool zoom)
    {
        outLine.GetComponent<PieceOutlineScp>().SetZoom(zoom);
        // Activation is skipped when the outline is already shown, and zoom can be turned on or
        // off without hiding it.
        if (!outLine.gameObject.activeSelf) outLine.gameObject.SetActive(true);
    }

    public void DeOutline()
    {
        outLine.GetComponent<PieceOutlineScp>().SetZoom(false);
        outLine.gameObject.SetActive(false);
    }
    /// <summary>
    /// Each part's ToString is joined with "_", so enums appear by name; for example, (RED, SILING)
    /// gives "RED_SILING". A null part throws NullReferenceException.
    /// </summary>
    public static string GetKey(params object[] keys)
    {
        List<string> keyList = new List<string>();
        foreach (var key in keys)
        {
            keyList.Add(key.ToString());
        }
        return string.Join("_", keyList.ToArray());
    }
    public static string[] SplitKey(string key)
    {
        // This reverses GetKey only when no part's text itself contains an underscore.
        return key.Split('_');
    }
}
