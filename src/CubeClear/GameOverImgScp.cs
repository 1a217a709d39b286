using UnityEngine;
using UnityEngine.SceneManagement;
using Language;

namespace CubeClear
{
    /// <summary>
    /// The game-over panel: title and info by status, and the chart with the game's rank.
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
        public void Show(STATUS status)
        {
            gameObject.SetActive(true);
            LanguageBase.SetLanguage_Text(transform.Find("Title"), status.ToString());
            LanguageBase.SetLanguage_Text(transform.Find("GameOverBeforeInfoImg/Text"), status.ToString());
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
