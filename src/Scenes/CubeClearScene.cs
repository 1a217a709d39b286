/*
 * Builds the block puzzle scene from code: the CubeClear object with its Board child, the
 * VoicePlay sound player, then the canvas with every panel, button and text the scripts expect.
 * Much of the wiring is by name and path, since GameOverImgScp and ToolsButtonScp look objects up
 * with Find, so names and nesting here must match those lookups. Panel, Image and the two Button
 * helpers wrap HomeScenes.UI, and Panel leaves objects inactive. Chart builds the same score chart
 * for both the statistics panel and the game-over panel.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;
using CubeClear;

namespace Scenes
{
    /// <summary>
    /// The block puzzle scene: "CubeClear" with its board, VoicePlay, the canvas with the score
    /// line, the tool buttons and their panels on the paths LanguageBase's keys name, and the
    /// rate panel. The canvas is the layout AppEntryScp chose for the screen: Canvas2 on 4:3,
    /// Canvas otherwise. Panels start hidden; the board opens them.
    /// </summary>
    public static class CubeClearScene
    {
        public static void Build()
        {
            // ToolsButtonScp reaches the board through GameObject.Find("CubeClear") and
            // CubeClearBGScp.GetBoard, so this name and component must stay.
            GameObject cubeClear = new GameObject("CubeClear");
            cubeClear.AddComponent<CubeClearBGScp>();
            GameObject boardObj = new GameObject("Board");
            boardObj.transform.SetParent(cubeClear.transform, false);
            CubeClearBoardScp board = boardObj.AddComponent<CubeClearBoardScp>();

            GameObject voicePlay = new GameObject("VoicePlay");
            voicePlay.AddComponent<AudioSource>();
            voicePlay.AddComponent<AudioControl.VoicePlayScp>();

            // PlayerPrefs gives an empty string for a missing key, which matches no ScreenScale
            // name, so without a saved choice the Canvas layout is used.
            bool s43 = PlayerPrefs.GetString("screen_scale") == home.AppEntryScp.ScreenScale.S_4_3.ToString();
            Transform canvas = HomeScenes.UI(s43 ? "Canvas2" : "Canvas", null);
            HomeScenes.Text("ScoreInfoText", canvas);
            // CUBECLEAR_XIAOMIEFANGKUAI's level and pass score, its level board and the level
            // passed picture; the board shows them.
            HomeScenes.Text("Text", Image("ScoreLevel", canvas));
            HomeScenes.Text("Text", Image("ScorePass", canvas));
            Transform roundBoard = Panel("RoundBoard", canvas);
            HomeScenes.Text("Info", roundBoard);
            HomeScenes.Text("Text", Image("ScoreLevel", roundBoard));
            Image("PassLevelImg", canvas);

            string[] toolsNames = { "ToolsLuckyButton", "ToolsColourButton", "ToolsRefreshButton", "ToolsHammerButton", "ToolsAddButton", "ToolsUndoButton" };
            for (int i = 0; i < toolsNames.Length; i++)
            {
                // The cast uses the array index, so toolsNames must stay in ToolsType's order:
                // index 3, ToolsHammerButton, becomes TOOLS_HAMMER.
                Button<ToolsButtonScp>(toolsNames[i], canvas, s => s.Click).toolsType = (ToolsButtonScp.ToolsType)i;
            }
            Button("ToolsGiftButton", canvas).onClick.AddListener(board.ShowGift);
            Button<ToolsVoiceButtonScp>("ToolsVoiceButton", canvas, s => s.Click);

            Transform colourImg = Panel("ToolsColourImg", canvas);
            foreach (CubeClearPieceScp.PieceColor color in Enum.GetValues(typeof(CubeClearPieceScp.PieceColor)))
            {
                // One button per PieceColor, named from the enum, e.g. ColourRED; seven in all.
                Button<ToolsColourButtonScp>("Colour" + color, colourImg, s => s.Click);
            }
            Button<ToolsRefreshSureButton>("ToolsRefreshSureButton", Panel("ToolsRefreshImg", canvas), s => s.Click);
            Button<ToolsUndoSureButtonScp>("ToolsUndoSureButton", Panel("ToolsUndoImg", canvas), s => s.Click);

            Transform giftImg = Panel("ToolsGiftImg", canvas);
            giftImg.gameObject.AddComponent<ToolsGiftImgScp>();
            ToggleGroup group = giftImg.gameObject.AddComponent<ToggleGroup>();
            HomeScenes.Text("Title", giftImg);
            for (int i = 0; i < 3; i++)
            {
                Transform toggle = HomeScenes.UI("AwardToggle" + i, giftImg);
                // All three toggles share one ToggleGroup, so choosing one award switches the
                // others off.
                toggle.gameObject.AddComponent<Toggle>().group = group;
                HomeScenes.UI("Label", toggle).gameObject.AddComponent<RawImage>();
                // The gift's previews stand at these, in the world's x-z plane.
                Transform mod = HomeScenes.UI("BluePrintMod" + i, giftImg);
                mod.gameObject.AddComponent<BluePrintModScp>();
                // The previews sit over the centres of three equal screen columns: on a 1080-wide
                // screen, i = 0, 1, 2 gives 180, 540 and 900 pixels before Screen2Unit, all at 55%
                // of the screen height.
                mod.position = new Vector3(ToolsScp.SpaceMap.Screen2Unit(Screen.width / 6f * (2 * i + 1), Screen.width), 0,
                    ToolsScp.SpaceMap.Screen2Unit(Screen.height * 0.55f, Screen.height));
            }
            Button<ToolsGiftUseButtonScp>("ToolsGiftUseButton", giftImg, s => s.Click);
            Button<ToolsGiftWaitButtonScp>("ToolsGiftWaitButton", giftImg, s => s.Click);
            Button<ToolsGiftGiveupButtonScp>("ToolsGiftGiveupButton", giftImg, s => s.Click);

            // The statistics button opens the chart panel and shows the day's chart.
            GameObject statisticsImg = Chart(Panel("ToolsStatisticsImg", canvas));
            Button statisticsButton = Button("ToolsStatisticsButton", canvas);
            statisticsButton.onClick.AddListener(() => statisticsImg.SetActive(true));
            // Listeners run in the order added, so the panel is already active, and its chart
            // script has run Awake, before ShowChartFirstTime draws.
            statisticsButton.onClick.AddListener(statisticsImg.GetComponent<ToolsStatisticsImgScp>().ShowChartFirstTime);
            Button("ToolsStatisticsCloseButton", statisticsImg.transform).onClick.AddListener(() => statisticsImg.SetActive(false));

            Transform gameOverImg = Panel("GameOverImg", canvas);
            GameOverImgScp gameOver = gameOverImg.gameObject.AddComponent<GameOverImgScp>();
            HomeScenes.Text("Title", gameOverImg);
            // GameOverImgScp.Show reads Title, GameOverBeforeInfoImg/Text,
            // GameOverCurrentInfoImg/ScoreNextLevel/Text and
            // GameOverStatisticModImg/GameOverStatisticImg by exactly these paths.
            HomeScenes.Text("Text", HomeScenes.UI("GameOverBeforeInfoImg", gameOverImg));
            Chart(HomeScenes.UI("GameOverStatisticImg", HomeScenes.UI("GameOverStatisticModImg", gameOverImg)));
            HomeScenes.Text("Text", HomeScenes.Text("ScoreNextLevel", HomeScenes.UI("GameOverCurrentInfoImg", gameOverImg)).transform);
            Transform buttonLayout = HomeScenes.UI("ButtonLayout", gameOverImg);
            // Show picks visible buttons by name: Next only after a passed level, Relive only for
            // GAMEOVER_NOSCORE, and this one whenever the level was not passed; NewGame reloads
            // the active scene.
            Button("GameOverSureButton", buttonLayout).onClick.AddListener(gameOver.NewGame);
            Button("GameOverNextButton", buttonLayout).onClick.AddListener(board.NextLevel);
            Button("GameOverReliveButton", buttonLayout).onClick.AddListener(board.Relive);

            // Left active, so its Start runs now and hides it until a tool shows it.
            Transform clue = HomeScenes.UI("ToolsOverClueImg", canvas);
            clue.gameObject.AddComponent<RawImage>();
            clue.gameObject.AddComponent<ToolsOverClueImgScp>();
            HomeScenes.Text("Text", clue);

            Transform praise = Panel("PraiseImg", canvas);
            praise.gameObject.AddComponent<RawImage>();
            // PraiseImgScp sets this RawImage's picture by language for each praise type.
            praise.gameObject.AddComponent<PraiseImgScp>();

            Transform videoBG = Panel("VideoBG", canvas);
            videoBG.gameObject.AddComponent<VideoBGScp>();
            Transform tipsVideo = HomeScenes.UI("TipsVideo", videoBG);
            tipsVideo.gameObject.AddComponent<VideoPlayer>();
            tipsVideo.gameObject.AddComponent<TipsVideoScp>();

            RatePanel.Build();
        }

        static Transform Panel(string name, Transform parent)
        {
            Transform panel = HomeScenes.UI(name, parent);
            // Objects come back inactive, so scripts added to them later do not run Awake or Start
            // until the object is shown.
            panel.gameObject.SetActive(false);
            return panel;
        }

        static Transform Image(string name, Transform parent)
        {
            Transform image = Panel(name, parent);
            // Built on Panel, so ScoreLevel, ScorePass and PassLevelImg also start hidden.
            image.gameObject.AddComponent<Image>();
            return image;
        }

        static Button Button(string name, Transform parent)
        {
            GameObject go = HomeScenes.UI(name, parent).gameObject;
            go.AddComponent<Image>();
            // Returns the Button itself so callers can attach listeners straight to its onClick.
            return go.AddComponent<Button>();
        }

        /// <summary>
        /// A button with an Image (its picture is set by language) carrying script T.
        /// </summary>
        static T Button<T>(string name, Transform parent, Func<T, UnityAction> click) where T : MonoBehaviour
        {
            T scp = HomeScenes.Button<T>(name, parent, click);
            // The Image is added to the object HomeScenes.Button made, giving the button a graphic
            // for its language picture.
            scp.gameObject.AddComponent<Image>();
            return scp;
        }

        /// <summary>
        /// A score chart: Title, BarLayout/Bar0.. with X and Y texts, DimLayout with the four
        /// period buttons.
        /// </summary>
        static GameObject Chart(Transform chart)
        {
            HomeScenes.Text("Title", chart);
            Transform barLayout = HomeScenes.UI("BarLayout", chart);
            for (int i = 0; i < ToolsStatisticsImgScp.GetBarNum(); i++)
            {
                Transform bar = HomeScenes.UI("Bar" + i, barLayout);
                bar.gameObject.AddComponent<RawImage>();
                ((RectTransform)bar).sizeDelta = new Vector2(60, 400);
                HomeScenes.Text("X", bar);
                HomeScenes.Text("Y", bar);
            }
            Transform dimLayout = HomeScenes.UI("DimLayout", chart);
            string[] dimNames = { "DimDayButton", "DimWeekButton", "DimMonthButton", "DimHistoryButton" };
            for (int i = 0; i < dimNames.Length; i++)
            {
                // Dimensions are numbered from one here: DimDayButton gets value 1 and
                // DimHistoryButton value 4.
                Button<ToolsStatisticsDimButtonScp>(dimNames[i], dimLayout, s => s.Click).dimension = (ToolsStatisticsDimButtonScp.Dimension)(i + 1);
            }
            // The chart script is added last, once its bars and buttons exist; both charts sit
            // under inactive panels, so its Awake waits until the panel is shown.
            chart.gameObject.AddComponent<ToolsStatisticsImgScp>();
            return chart.gameObject;
        }
    }
}
