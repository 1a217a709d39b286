/*
 * A piece-coloured button that, while available, applies the board's currently selected tool
 * (lucky or colour) with its colour and then has the board restore with the result. SetAvailable
 * dims the image and blocks clicks. SetColor picks the sprite by shape and then by colour.
 */
using UnityEngine;
using UnityEngine.UI;

using ToolsScp;

namespace CubeClear
{
    public class ToolsColourButtonScp : MonoBehaviour
    {
        public CubeClearPieceScp.PieceShape pieceShape;
        public CubeClearPieceScp.PieceColor pieceColor;
        /// <summary>
        /// While false, Click returns at once. SetAvailable keeps this flag in step with the image
        /// alpha.
        /// </summary>
        private bool available = true;
        
        public void SetAvailable(bool _available)
        {
            Image img = transform.GetComponent<Image>();
            // An unavailable button stays visible at 20% opacity. Only alpha changes, so the
            // sprite tint set in the editor is kept.
            float alpha = _available ? 1f : 0.2f;
            img.color = new Color(img.color.r, img.color.g, img.color.b, alpha);
            available = _available;
        }
        
        public void SetColor(CubeClearPieceScp.PieceColor color)
        {
            pieceColor = color;
            // The path is looked up by pieceShape first, so pieceShape must already be set before
            // a colour is assigned.
            string file = CubeClearPieceScp.pieceTexturePathDict[pieceShape][color];
            Image img = GetComponent<Image>();
            img.sprite = Resources.Load<Sprite>(file);            
        }
        
        public void Click()
        {
            if (available == false)
                return;
            CubeClearBoardScp board = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
            
            bool success = false;
            switch (board.toolsType)
            {
                case ToolsButtonScp.ToolsType.TOOLS_LUCKY:
                    success = board.ToolsLucky(pieceColor);
                    break;
                case ToolsButtonScp.ToolsType.TOOLS_COLOUR:
                    success = board.ToolsColour(pieceColor);
                    break;
                default:
                    break;
            }
            // This runs for every tool type. A type other than lucky or colour reaches it with
            // success still false.
            board.ToolsRestor(success);
        }


    }
}
