using System.Collections.Generic;
using UnityEngine;
using AIScp;

//棋盘相关变量与函数
public class ChessBoardScp : MonoBehaviour
{
    public const int rowNum = VirtualChessBoard.rowNum;
    public const int colNum = VirtualChessBoard.colNum;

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

    //位置类型
    public static ENCAMPMENT GetEncampment(int row, int col)
    {
        return halfEncampment[row < 6 ? row : rowNum - 1 - row, col];
    }

    //相邻的位置(上下左右, 行营再连四个斜角; 第1,3列不过河界)
    public static List<Vector2> GetNeighbour(int row, int col)
    {
        List<Vector2> neighbour = new List<Vector2>();
        for (int dr = -1; dr <= 1; dr++) {
            for (int dc = -1; dc <= 1; dc++) {
                if (dr == 0 && dc == 0) {
                    continue;
                }
                int r = row + dr, c = col + dc;
                if (r < 0 || r >= rowNum || c < 0 || c >= colNum) {
                    continue;
                }
                if (dr != 0 && dc != 0) {
                    //斜角只连行营
                    if (GetEncampment(row, col) != ENCAMPMENT.XINGYIN && GetEncampment(r, c) != ENCAMPMENT.XINGYIN) {
                        continue;
                    }
                }
                else if (dr != 0 && row + r == 11 && (col == 1 || col == 3)) {
                    continue;
                }
                neighbour.Add(new Vector2(r, c));
            }
        }
        return neighbour;
    }
}
