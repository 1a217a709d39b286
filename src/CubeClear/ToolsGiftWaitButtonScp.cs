/*
 * A wait button that plays the touch sound and restores the board with false. Unlike give-up, it
 * keeps the panel's awards, so the next ShowGift shows the same offer.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;

namespace CubeClear
{
    public class ToolsGiftWaitButtonScp : MonoBehaviour
    {
        private AudioControl.VoicePlayScp voicePlayScp;

        private void Start() 
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
            LanguageBase.SetLanguage_Image(this.transform);
        }
        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            CubeClearBoardScp board = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
            board.ToolsRestor(false);
        }
    }
}
