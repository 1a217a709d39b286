/*
 * A give-up button on the gift panel: it plays the touch sound, discards the panel's pending
 * awards so the next ShowGift draws new ones, and restores the board with true.
 */
using UnityEngine;
using UnityEngine.UI;
using Language;

namespace CubeClear
{
    public class ToolsGiftGiveupButtonScp : MonoBehaviour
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
            ToolsGiftImgScp imgScp = transform.parent.GetComponent<ToolsGiftImgScp>();
            imgScp.ClearAwards();
            board.ToolsRestor(true);
        }
    }
}
