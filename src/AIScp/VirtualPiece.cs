using System.Collections.Generic;
using UnityEngine;

namespace AIScp {
    //虚拟棋盘上的棋子
    public class VirtualPiece {

        /// <summary>
        /// Value of each role. It falls with rank from SILING to PAIZHANG and the flag is the
        /// highest. Bombs and engineers are scored by CalPieceScore as averages of the runs from
        /// index 6 and 9, so a side with fewer of them values each one more.
        /// </summary>
        public static Dictionary<PieceScp.ROLE, float> baseScore = new Dictionary<PieceScp.ROLE, float> {
            { PieceScp.ROLE.JUNQI, 50 },
            { PieceScp.ROLE.DILEI, 6 },
            { PieceScp.ROLE.ZHADAN, 8 },
            { PieceScp.ROLE.SILING, 10 },
            { PieceScp.ROLE.JUNZHANG, 9 },
            { PieceScp.ROLE.SIZHANG, 8 },
            { PieceScp.ROLE.LVZHANG, 7 },
            { PieceScp.ROLE.TUANZHANG, 6 },
            { PieceScp.ROLE.YINZHANG, 5 },
            { PieceScp.ROLE.LIANZHANG, 4 },
            { PieceScp.ROLE.PAIZHANG, 3 },
            { PieceScp.ROLE.GONGBING, 4 },
        };

        public PieceScp.CAMP camp;
        public PieceScp.ROLE role;
        public PieceScp.STATUS status;
        public Vector2 rowCol;//x为行，y为列

        public VirtualPiece(PieceScp.CAMP camp, PieceScp.ROLE role, PieceScp.STATUS status, Vector2 rowCol) {
            this.camp = camp;
            this.role = role;
            this.status = status;
            this.rowCol = rowCol;
        }

        //通过字符串"row_col_CAMP_ROLE_STATUS"来初始化，与ToString对应
        public VirtualPiece(string rowColCampRoleStatus) {
            string[] keys = PieceScp.SplitKey(rowColCampRoleStatus);
            this.rowCol = new Vector2(int.Parse(keys[0]), int.Parse(keys[1]));
            this.camp = (PieceScp.CAMP)System.Enum.Parse(typeof(PieceScp.CAMP), keys[2]);
            this.role = (PieceScp.ROLE)System.Enum.Parse(typeof(PieceScp.ROLE), keys[3]);
            this.status = (PieceScp.STATUS)System.Enum.Parse(typeof(PieceScp.STATUS), keys[4]);
        }

        //根据场景中的棋子创建
        public static VirtualPiece Create(PieceScp piece) {
            // A piece still turning over is already face up for the board's rules.
            PieceScp.STATUS status = piece.GetStatus() == PieceScp.STATUS.ROLLING ? PieceScp.STATUS.FRONT : piece.GetStatus();
            return new VirtualPiece(piece.GetCamp(), piece.GetRole(), status, piece.GetRowCol());
        }

        public VirtualPiece Copy() {
            return new VirtualPiece(this.camp, this.role, this.status, this.rowCol);
        }

        //翻棋
        public void Roll() {
            this.status = PieceScp.STATUS.FRONT;
        }

        //撤回翻棋
        public void RollBack() {
            this.status = PieceScp.STATUS.BACK;
        }

        public void Move(int row, int col) {
            this.rowCol = new Vector2(row, col);
        }

        public override string ToString() {
            return PieceScp.GetKey((int)this.rowCol.x, (int)this.rowCol.y, this.camp, this.role, this.status);
        }
    }
}
