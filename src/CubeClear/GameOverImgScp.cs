using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Language;

namespace CubeClear
{
    /// <summary>
    /// The game-over panel: title and info by status, the next level's pass score and the next
    /// button for a passed level, the relive button for a level failed, the new-game button for
    /// a game over, and the chart with the game's rank.
    /// </summary>
    public class GameOverImgScp : MonoBehaviour
    {
        /// <summary>
        /// The names are text keys.
        /// </summary>
        public enum STATUS
        {
            NEXTLEVEL,
            GAMEOVER,
            GAMEOVER_NOPUT,
            GAMEOVER_NOSCORE,
            NEXTLEVEL_NOPUT
        }

        /// <summary>
        /// The panel is activated first, so the chart has found its bars and buttons in Awake
        /// before it is drawn.
        /// </summary>
        public void Show(STATUS status, int passScoreNext)
        {
            gameObject.SetActive(true);
            LanguageBase.SetLanguage_Text(transform.Find("Title"), status.ToString());
            LanguageBase.SetLanguage_Text(transform.Find("GameOverBeforeInfoImg/Text"), status.ToString());
            bool next = status == STATUS.NEXTLEVEL || status == STATUS.NEXTLEVEL_NOPUT;
            Transform info = transform.Find("GameOverCurrentInfoImg");
            info.gameObject.SetActive(next);
            LanguageBase.SetLanguage_Text(info.Find("ScoreNextLevel"));
            info.Find("ScoreNextLevel/Text").GetComponent<Text>().text = passScoreNext.ToString();
            foreach (Transform button in transform.Find("ButtonLayout"))
            {
                LanguageBase.SetLanguage_Image(button);
                button.gameObject.SetActive(button.name == "GameOverNextButton" ? next : button.name == "GameOverReliveButton" ? status == STATUS.GAMEOVER_NOSCORE : !next);
            }
            transform.Find("GameOverStatisticModImg/GameOverStatisticImg").GetComponent<ToolsStatisticsImgScp>().ShowChartGameOver();
        }

        /// <summary>
        /// The new-game button: the scene loads again with a new game of the same mode.
        /// </summary>
        public void NewGame()
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
