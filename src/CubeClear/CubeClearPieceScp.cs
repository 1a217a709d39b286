using System;
using System.Collections.Generic;
using UnityEngine;

namespace CubeClear
{
    /// <summary>
    /// One cube, on the grid or in a blueprint: the cell shape of its board and its colour, drawn
    /// with the picture pieceTexturePathDict names.
    /// </summary>
    public class CubeClearPieceScp : MonoBehaviour
    {
        public enum PieceShape
        {
            BOX,
            HEXAGON
        }

        public enum PieceColor
        {
            RED,
            ORANGE,
            YELLOW,
            GREEN,
            CYAN,
            BLUE,
            PURPLE
        }

        /// <summary>
        /// Resources path of the cube picture for each cell shape and colour, e.g.
        /// "CubeClear/Cube/box_red".
        /// </summary>
        public static Dictionary<PieceShape, Dictionary<PieceColor, string>> pieceTexturePathDict = CreateTexturePathDict();

        public PieceShape pieceShape;
        public PieceColor pieceColor;

        /// <summary>
        /// A diamond cube of CUBECLEAR_XIAOMIEFANGKUAI; its picture has "_diamond" after the path.
        /// </summary>
        public bool diamond;

        private static Dictionary<PieceShape, Dictionary<PieceColor, string>> CreateTexturePathDict()
        {
            Dictionary<PieceShape, Dictionary<PieceColor, string>> dict = new Dictionary<PieceShape, Dictionary<PieceColor, string>>();
            foreach (PieceShape shape in Enum.GetValues(typeof(PieceShape)))
            {
                dict[shape] = new Dictionary<PieceColor, string>();
                foreach (PieceColor color in Enum.GetValues(typeof(PieceColor)))
                {
                    dict[shape][color] = string.Format("CubeClear/Cube/{0}_{1}", shape, color).ToLower();
                }
            }
            return dict;
        }

        /// <summary>
        /// pieceShape must be set first, as the picture is looked up by shape and colour.
        /// </summary>
        public void SetColor(PieceColor color)
        {
            pieceColor = color;
            GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>(pieceTexturePathDict[pieceShape][color] + (diamond ? "_diamond" : ""));
        }
    }
}
