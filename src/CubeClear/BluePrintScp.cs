using UnityEngine;

namespace CubeClear
{
    /// <summary>
    /// A blueprint: a shape of cubes waiting in one of the three places under the grid (NORMAL),
    /// or a preview on the gift panel (GIFT). Its cubes are its children.
    /// </summary>
    public class BluePrintScp : MonoBehaviour
    {
        public enum BluePrintLocation
        {
            LEFT,
            MIDDLE,
            RIGHT
        }

        public enum STATUS
        {
            NORMAL,
            GIFT
        }

        /// <summary>
        /// Cells of each shape id as (column, row) pairs from the anchor cube, rows counted
        /// upwards. Ids 0-14 are for the square grid; 15-21 for the hexagon grid, where a column
        /// runs up one diagonal and column + row is constant along the other.
        /// </summary>
        public static int[][] shapeCells = new int[][]
        {
            new int[] {0,0},
            new int[] {0,0, 1,0, 0,1, 1,1},
            new int[] {0,0, 1,0},
            new int[] {0,0, 0,1},
            new int[] {0,0, 1,0, 2,0},
            new int[] {0,0, 0,1, 0,2},
            new int[] {0,0, 1,0, 0,1},
            new int[] {0,0, 1,0, 1,1},
            new int[] {0,0, 1,0, 2,0, 0,1, 1,1, 2,1, 0,2, 1,2, 2,2},
            new int[] {0,0, 1,0, 2,0, 3,0},
            new int[] {0,0, 0,1, 0,2, 0,3},
            new int[] {0,0, 1,0, 2,0, 3,0, 4,0},
            new int[] {0,0, 0,1, 0,2, 0,3, 0,4},
            new int[] {0,0, 1,0, 2,0, 0,1, 0,2},
            new int[] {0,0, 1,0, 2,0, 2,1, 2,2},
            new int[] {0,0},
            new int[] {0,0, 1,0},
            new int[] {0,0, 1,0, 2,0},
            new int[] {0,0, 0,1, 0,2},
            new int[] {0,0, -1,1, -2,2},
            new int[] {0,0, 1,0, 0,1},
            new int[] {0,0, 1,0, 2,0, 3,0}
        };

        public int shapeId;
        public CubeClearPieceScp.PieceColor color;
        public BluePrintLocation location;
        public STATUS status;

        /// <summary>
        /// Each shape has its own colour, the same in every mode.
        /// </summary>
        public static CubeClearPieceScp.PieceColor GetColorOfShapeId(home.GameStarterScp.GAMEMODE gameMode, int shapeId)
        {
            int colorNum = System.Enum.GetValues(typeof(CubeClearPieceScp.PieceColor)).Length;
            return (CubeClearPieceScp.PieceColor)(shapeId % colorNum);
        }

        /// <summary>
        /// Puts the blueprint and its cubes on the UI layer, so they are drawn over the panel
        /// that shows them.
        /// </summary>
        public void ShowOnUI()
        {
            int uiLayer = LayerMask.NameToLayer("UI");
            gameObject.layer = uiLayer;
            foreach (Transform cube in transform)
            {
                cube.gameObject.layer = uiLayer;
            }
        }
    }
}
