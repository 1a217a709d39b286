/*
 * Builds the army chess scene from code. Build creates the sound player, the piece template and
 * the board, then hangs every interface object below one canvas. UI places each of those objects
 * by local position and size under its parent. The board and the wheel are handed their piece
 * templates directly, and each button's click is bound to the script added to that same button.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using ArmyChess;

namespace Scenes
{
    /// <summary>
    /// The "ArmyChess" scene: the board with its piece prefab, the touch sound, the undo, test
    /// save/load and thread-count controls, the transform wheel panel and the rate panel.
    /// </summary>
    public static class ArmyChessScene
    {
        public static void Build()
        {
            // The name matters because scripts find the sound player with
            // GameObject.Find("VoicePlay"), as ToolsButtonScp does.
            GameObject voicePlay = new GameObject("VoicePlay", typeof(AudioSource));
            voicePlay.AddComponent<AudioControl.VoicePlayScp>();

            //棋子预制体: 底色、阵营、角色与选中框
            GameObject piece = Prefab.Create("Piece", typeof(MeshRenderer), typeof(PieceScp));
            new GameObject("Camp", typeof(MeshRenderer)).transform.SetParent(piece.transform);
            new GameObject("Role", typeof(MeshRenderer)).transform.SetParent(piece.transform);
            new GameObject("Outline", typeof(MeshRenderer), typeof(PieceOutlineScp)).transform.SetParent(piece.transform);
            GameObject chessBoard = new GameObject("ChessBoard");
            chessBoard.AddComponent<ChessBoardScp>().piecePrefab = piece.transform;

            //界面按钮在棋盘下方
            float bottom = 60 - Screen.height / 2f;
            // The canvas is centred at half the screen's width and height, so its children's x and
            // y count from the screen centre; bottom puts the row 60 pixels above the lower edge,
            // e.g. 60 - 1920/2 = -900 on a 1920-high screen.
            Transform canvas = UI("Canvas", null, Screen.width / 2f, Screen.height / 2f, Screen.width, Screen.height).transform;
            GameObject undo = UI("Undo", canvas, 400, bottom, 200, 100, typeof(Image), typeof(Button));
            UndoButtonScp undoButtonScp = undo.AddComponent<UndoButtonScp>();
            undo.GetComponent<Button>().onClick.AddListener(undoButtonScp.Click);
            UI("UndoCountText", undo.transform, 0, 0, 200, 100, typeof(Text)).GetComponent<Text>().text = ChessBoardScp.undoCntInit.ToString();
            GameObject save = UI("TestSaveButton", canvas, -400, bottom, 200, 100, typeof(Image), typeof(Button));
            // The script is added inside the AddListener call, so the click is bound to that new
            // component's Click.
            save.GetComponent<Button>().onClick.AddListener(save.AddComponent<TestSaveChessBoardButtonScp>().Click);
            GameObject load = UI("TestLoadButton", canvas, -150, bottom, 200, 100, typeof(Image), typeof(Button));
            load.GetComponent<Button>().onClick.AddListener(load.AddComponent<TestLoadChessBoardButtonScp>().Click);
            GameObject threadNum = UI("ThreadNumDropdown", canvas, 150, bottom, 200, 100, typeof(Dropdown));
            threadNum.GetComponent<Dropdown>().AddOptions(new System.Collections.Generic.List<string> { "1", "2", "4" });
            // Unity's Dropdown reports the chosen option's index, so Change receives 0, 1 or 2 for
            // the options 1, 2 and 4, not the thread count itself.
            threadNum.GetComponent<Dropdown>().onValueChanged.AddListener(threadNum.AddComponent<ThreadNumDropDownScp>().Change);

            //变身转盘面板, 转盘上的棋子预制体
            GameObject bianshenImage = UI("BianshenImage", canvas, 0, 0, 1000, 1000, typeof(Image), typeof(BianshenImageScp));
            // The wheel's template is a UI object whose three RawImage layers are named like the
            // world piece's children; each is 187.2 by 93.6, a 2:1 rectangle.
            GameObject pieceInUI = Prefab.Create("PieceInUI", typeof(RectTransform), typeof(PieceInUIScp));
            foreach (string name in new string[] { "Camp", "Role", "Outline" })
            {
                UI(name, pieceInUI.transform, 0, 0, 187.2f, 93.6f, typeof(RawImage));
            }
            GameObject wheel = UI("Wheel", bianshenImage.transform, 0, 50, 800, 800);
            wheel.AddComponent<WheelImageScp>().piecePrefab = pieceInUI.transform;
            UI("InfoText", bianshenImage.transform, 0, 400, 600, 100, typeof(Text));
            GameObject stop = UI("StopButton", bianshenImage.transform, 0, -400, 300, 100, typeof(Image), typeof(Button));
            stop.GetComponent<Button>().onClick.AddListener(wheel.GetComponent<WheelImageScp>().StopWheel);

            RatePanel.Build();
        }

        //界面物体: 位置相对父物体
        static GameObject UI(string name, Transform parent, float x, float y, float width, float height, params Type[] components)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            RectTransform rectTransform = (RectTransform)go.transform;
            // Passing false keeps the given values relative to the parent rather than converting
            // them; with a null parent the local position is the world position.
            rectTransform.SetParent(parent, false);
            rectTransform.localPosition = new Vector3(x, y, 0);
            rectTransform.sizeDelta = new Vector2(width, height);
            foreach (Type type in components) go.AddComponent(type);
            return go;
        }
    }
}
