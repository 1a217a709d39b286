using UnityEngine;

namespace CubeClear
{
    /// <summary>
    /// A tool button. The board takes the tool: it sets its toolsType and opens the tool's panel,
    /// or shows the over-use hint once the tool has been used up this game.
    /// </summary>
    public class ToolsButtonScp : MonoBehaviour
    {
        public enum ToolsType
        {
            TOOLS_LUCKY,
            TOOLS_COLOUR,
            TOOLS_REFRESH,
            TOOLS_HAMMER,
            TOOLS_ADD,
            TOOLS_UNDO
        }

        public ToolsType toolsType;

        private AudioControl.VoicePlayScp voicePlayScp;

        private void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
        }

        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            CubeClearBoardScp board = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
            board.ToolsStart(toolsType);
        }
    }
}
