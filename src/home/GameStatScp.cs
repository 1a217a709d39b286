/*
 * Wraps MtaService for analytics. Lookups use string keys made by joining values' ToString results
 * with a vertical bar, and the keys are built the same way when the static tables are filled and
 * when they are read, so argument order must match. The game and platform come from the _game_ and
 * platform PlayerPrefs entries written by AppEntryScp.Awake. StatStart configures and starts the
 * service with the app key for that game and platform, and StatGameClick reports one custom event
 * per mode click.
 */
using System.Collections.Generic;

namespace home
{
        public class GameStatScp
        {

                /// <summary>
                /// Used only as a component of lookup keys.
                /// </summary>
                private enum EventType
                {
                        GAMECLICK
                }
                /// <summary>
                /// Keyed by game and platform, for example CUBECLEAR|ANDROID. The static
                /// initializers call GetKey, which reads no static fields, so their order does not
                /// matter.
                /// </summary>
                public static Dictionary<string, string> appKeyDict = new Dictionary<string, string>
                {
                        {GetKey(GameStarterScp.GAME.JUNQI, AppEntryScp.Platform.IOS),"YOUR_MTA_APP_KEY_JUNQI_IOS"},
                        {GetKey(GameStarterScp.GAME.JUNQI, AppEntryScp.Platform.ANDROID),"YOUR_MTA_APP_KEY_JUNQI_ANDROID"},
                        {GetKey(GameStarterScp.GAME.CUBECLEAR, AppEntryScp.Platform.IOS),"YOUR_MTA_APP_KEY_CUBECLEAR_IOS"},
                        {GetKey(GameStarterScp.GAME.CUBECLEAR, AppEntryScp.Platform.ANDROID),"YOUR_MTA_APP_KEY_CUBECLEAR_ANDROID"},
                };
                /// <summary>
                /// Keyed by game, event type and platform, in that order, for example
                /// JUNQI|GAMECLICK|IOS. Both platforms of a game share one event id.
                /// </summary>
                public static Dictionary<string, string> eventIdDict = new Dictionary<string, string>
                {
                        {GetKey(GameStarterScp.GAME.JUNQI, EventType.GAMECLICK, AppEntryScp.Platform.IOS),"click_junqi"},
                        {GetKey(GameStarterScp.GAME.JUNQI, EventType.GAMECLICK, AppEntryScp.Platform.ANDROID),"click_junqi"},
                        {GetKey(GameStarterScp.GAME.CUBECLEAR, EventType.GAMECLICK, AppEntryScp.Platform.IOS),"click_cube"},
                        {GetKey(GameStarterScp.GAME.CUBECLEAR, EventType.GAMECLICK, AppEntryScp.Platform.ANDROID),"click_cube"},
                };
                /// <summary>
                /// Keyed by mode and event type only, for example CUBECLEAR_LIUBIAN|GAMECLICK. The
                /// value becomes the property name in the reported event.
                /// </summary>
                public static Dictionary<string, string> eventKeyDict = new Dictionary<string, string>
                {
                        {GetKey(GameStarterScp.GAMEMODE.JUNQI_JINGDIANFANQI,EventType.GAMECLICK), "click_junqi_jingdian"},
                        {GetKey(GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI,EventType.GAMECLICK), "click_junqi_baibian"},
                        {GetKey(GameStarterScp.GAMEMODE.JUNQI_RANGZIFANQI,EventType.GAMECLICK), "click_junqi_rangzi"},
                        {GetKey(GameStarterScp.GAMEMODE.JUNQI_ZHADANFANQI,EventType.GAMECLICK), "click_junqi_zhadan"},
                        {GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAIBIAN,EventType.GAMECLICK), "click_cube_baibian"},
                        {GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN,EventType.GAMECLICK), "click_cube_liubian"},
                        {GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI,EventType.GAMECLICK), "click_cube_xiaoxiao"},
                        {GetKey(GameStarterScp.GAMEMODE.CUBECLEAR_XIAOMIEFANGKUAI,EventType.GAMECLICK), "click_cube_baoshi"},
                };


                /// <summary>
                /// Enum.Parse throws if the stored string is empty or not a member name, so this
                /// needs AppEntryScp.Awake to have written the platform entry first. GetGame has
                /// the same need for _game_.
                /// </summary>
                private static AppEntryScp.Platform GetPlatform()
                {
                        return (AppEntryScp.Platform)System.Enum.Parse(typeof(AppEntryScp.Platform), UnityEngine.PlayerPrefs.GetString("platform"));
                }

                private static GameStarterScp.GAME GetGame()
                {
                        return (GameStarterScp.GAME)System.Enum.Parse(typeof(GameStarterScp.GAME), UnityEngine.PlayerPrefs.GetString("_game_"));
                }

                /// <summary>
                /// Joins each argument's ToString with |, so GetKey(GAME.CUBECLEAR, Platform.IOS)
                /// gives CUBECLEAR|IOS. Passing the same values in a different order gives a key
                /// the tables do not contain.
                /// </summary>
                private static string GetKey(params object[] args)
                {
                        List<string> param = new List<string>();
                        foreach (object arg in args)
                        {
                                param.Add(arg.ToString());
                        }
                        return string.Join("|", param.ToArray());
                }

                private static string GetAppKey()
                {
                        GameStarterScp.GAME game = GetGame();
                        AppEntryScp.Platform platform = GetPlatform();
                        return appKeyDict[GetKey(game, platform)];
                }

                /// <summary>
                /// IOS maps to appstore and ANDROID to googleplay.
                /// </summary>
                private static string GetChannel()
                {
                        AppEntryScp.Platform platform = GetPlatform();
                        return platform == AppEntryScp.Platform.IOS ? "appstore" : "googleplay";
                }

                /// <summary>
                /// The argument order of game, event type and platform mirrors how eventIdDict was
                /// built.
                /// </summary>
                private static string GetEventId(EventType eventType)
                {
                        GameStarterScp.GAME game = GetGame();
                        AppEntryScp.Platform platform = GetPlatform();
                        return eventIdDict[GetKey(game, eventType, platform)];
                }
                private static string GetEventKey(GameStarterScp.GAMEMODE gameMode, EventType eventType)
                {
                        return eventKeyDict[GetKey(gameMode, eventType)];
                }


                /// <summary>
                /// Turns debug off and sets a fixed custom user id, the install channel and instant
                /// reporting before starting the service with the app key. It then reports one app
                /// monitor sample with fixed sizes, timing and a success result.
                /// </summary>
                public static void StatStart()
                {
                        MtaService.SetDebugEnable(false);
                        MtaService.SetCustomUserId("YOUR_MTA_CUSTOM_USER_ID");
                        MtaService.SetInstallChannel(GetChannel());
                        MtaService.SetStatSendStrategy(MtaService.MTAStatReportStrategy.INSTANT);
                        
                        string appkey = GetAppKey();
                        MtaService.StartStatServiceWithAppKey(appkey);

                        MtaAppMonitor appMonitor = new MtaAppMonitor("download");
                        appMonitor.RequestSize = 1000;
                        appMonitor.ResponseSize = 304;
                        appMonitor.MillisecondsConsume = 1000;
                        appMonitor.ResultType = MtaAppMonitor.SUCCESS_RESULT_TYPE;
                        appMonitor.ReturnCode = 0;
                        appMonitor.Sampling = 1;
                        MtaService.ReportAppMonitorStat(appMonitor);
                }

                /// <summary>
                /// The event id follows the app's game saved in _game_, not the game the mode
                /// belongs to. For example, in the CUBECLEAR app with CUBECLEAR_LIUBIAN it reports
                /// id click_cube with the single property click_cube_liubian set to 1.
                /// </summary>
                public static void StatGameClick(GameStarterScp.GAMEMODE gameMode)
                {
                        Dictionary<string, string> prop = new Dictionary<string, string>();

                        string eventId = GetEventId(EventType.GAMECLICK);
                        string eventKey = GetEventKey(gameMode, EventType.GAMECLICK);
                        prop.Add(eventKey, "1");
                        MtaService.TrackCustomKVEvent(eventId, prop);
                }

                public static void StatGameCommentClick(GameStarterScp.GAMEMODE gameMode)
                {

                }



        }

}
