/*
 * Provides the static launcher that the menu buttons share. It records the chosen game and mode in
 * PlayerPrefs, clears the stored chess board record for JUNQI only, loads that game's scene, and
 * logs the click to local statistics and to the analytics service.
 */
using AIScp;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

namespace home {

    public class GameStarterScp {
        public enum GAME { JUNQI, CUBECLEAR }
        public static Dictionary<GAME, string> sceneOfGame = new Dictionary<GAME, string>
            { { GAME.JUNQI, "ArmyChess"}, {GAME.CUBECLEAR, "CubeClear" } };

        public enum GAMEMODE {
            JUNQI_JINGDIANFANQI, JUNQI_ZHADANFANQI, JUNQI_RANGZIFANQI, JUNQI_BAIBIANFANQI,
            CUBECLEAR_BAIBIAN, CUBECLEAR_LIUBIAN, CUBECLEAR_BAOSHI, CUBECLEAR_XIAOMIEFANGKUAI};
        
        public static void StartOverGame(GAME game, GAMEMODE gameMode) {
            // These keys are separate from the _game_ key that AppEntryScp writes and GameStatScp
            // reads, so launching a mode does not change the analytics game.
            UnityEngine.PlayerPrefs.SetString("game", game.ToString());
            UnityEngine.PlayerPrefs.SetString("game_mode", gameMode.ToString());
            if (game == GAME.JUNQI) {
                VirtualChessBoardRecord.reset();
            }
            
            string sceneName = sceneOfGame[game];
            // LoadScene finishes the switch on a later frame, so the statistics calls below still
            // run within this call.
            SceneManager.LoadScene(sceneName);

            StatisticScp.RecordGameClick(gameMode);
            StatisticScp.RecordAdsTime();

            GameStatScp.StatGameClick(gameMode);
        }
    }
}
