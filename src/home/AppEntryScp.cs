/*
 * Sets up the home scene. Awake picks a canvas by screen shape and stores the screen scale,
 * platform, home scene name, the game mapped to that scene and the CH language type in
 * PlayerPrefs. Start then loads statistics, initializes ads and starts the analytics service. The
 * analytics key lookups parse the platform and _game_ values that Awake stored, so Awake's writes
 * must come first, which Unity's Awake-before-Start order provides.
 */
using UnityEngine.SceneManagement;
using System.Collections.Generic;

namespace home
{
        public class AppEntryScp : UnityEngine.MonoBehaviour
        {
                // 游戏的应用ID
                public const string appId ="YOUR_APP_ID";
                public enum ScreenScale
                {
                        S_4_3,
                        S_16_9,
                        S_Other
                }
                public enum Platform
                {
                        IOS,
                        ANDROID
                }
                /// <summary>
                /// Maps the active scene's name to its game. Awake indexes it directly, so a home
                /// scene with any other name throws KeyNotFoundException.
                /// </summary>
                private static Dictionary<string, GameStarterScp.GAME> gameOfHomeScene = new Dictionary<string, GameStarterScp.GAME>
                {
                        {"Junqi",GameStarterScp.GAME.JUNQI},
                        {"BlockPuzzle",GameStarterScp.GAME.CUBECLEAR}
                };



                private void Awake()
                {
                        // Screen
                        ScreenScale scale = ScreenScale.S_Other;
                        // The ratio is height over width, so it matches portrait screens. A screen
                        // 1536 wide and 2048 tall gives about 1.333 and counts as 4:3; one 1080
                        // wide and 1920 tall gives about 1.778 and counts as 16:9. Only the 4:3
                        // case switches to Canvas2.
                        float rate = UnityEngine.Screen.height * 1.0f / UnityEngine.Screen.width;
                        if (rate > 1.3f && rate < 1.4f)
                        {
                                scale = ScreenScale.S_4_3;
                                // GameObject.Find returns only active objects, so both Canvas and
                                // Canvas2 must be active when the scene loads for any branch to
                                // find them.
                                UnityEngine.GameObject.Find("Canvas").SetActive(false);
                                UnityEngine.GameObject.Find("Canvas2").SetActive(true);
                        }
                        else if (rate > 1.7f && rate < 1.8f)
                        {
                                scale = ScreenScale.S_16_9;
                                UnityEngine.GameObject.Find("Canvas").SetActive(true);
                                UnityEngine.GameObject.Find("Canvas2").SetActive(false);
                        }
                        else
                        {
                                scale = ScreenScale.S_Other;
                                UnityEngine.GameObject.Find("Canvas").SetActive(true);
                                UnityEngine.GameObject.Find("Canvas2").SetActive(false);
                        }
                        UnityEngine.PlayerPrefs.SetString("screen_scale", scale.ToString());

                        // Platform
                        Platform platform = Platform.IOS;
                        // Any platform other than Android, including the editor, is recorded as
                        // IOS.
                        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
                        {
                                platform = Platform.ANDROID;
                        }
                        UnityEngine.PlayerPrefs.SetString("platform", platform.ToString());

                        string homeScene = SceneManager.GetActiveScene().name;
                        UnityEngine.PlayerPrefs.SetString("home_scene", homeScene);
                        GameStarterScp.GAME game = gameOfHomeScene[homeScene];
                        UnityEngine.PlayerPrefs.SetString("_game_", game.ToString());

                        // 语言
                        UnityEngine.PlayerPrefs.SetString("language_type", Language.LanguageBase.LanguageType.CH.ToString());
                }

                private void Start()
                {
                        StatisticScp.Load();
                        Ads.AdsScp.InitAds();
                        GameStatScp.StatStart();
                }

        }

}
