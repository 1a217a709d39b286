/*
 * A use button on the gift panel that grants the chosen award behind a rewarded video ad. If
 * AdsScp reports that no ad was shown, the award is granted at once. Otherwise it is granted only
 * when the ad's callback reports Finished. Granting passes the award's type and parameter to the
 * board's ToolsGift, clears the panel's awards and restores the board with true. If no toggle is
 * on, nothing is granted and the panel stays open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Language;
using Ads;

using ToolsScp;

namespace CubeClear
{
    public class ToolsGiftUseButtonScp : MonoBehaviour
    {
        private AudioControl.VoicePlayScp voicePlayScp;

        private void Start() 
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
            LanguageBase.SetLanguage_Image(this.transform);
        }
        public void Click()
        {
            ShowAds();
        }
        
        private void ShowAds()
        {
            home.GameStarterScp.GAMEMODE gameMode = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().gameMode;

            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleGiftAdShowResult;
            // A false return means no ad was shown, so the award is given directly and the
            // callback is not relied on.
            if (false == AdsScp.ShowVideoRewardAds(AdsScp.AdsVideoRewardType.TOOLS, gameMode, options)) 
            {
                HandleClick();
            }
        }

        void HandleGiftAdShowResult(ShowResult result)
        {
            // Skipped and Failed results grant nothing, and the panel stays as it was.
            if (result == ShowResult.Finished)
            {
                HandleClick();
            }
        }

        void HandleClick() 
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            CubeClearBoardScp board = GameObject.Find("CubeClear").GetComponent<CubeClearBGScp>().GetBoard();
            ToolsGiftImgScp imgScp = transform.parent.GetComponent<ToolsGiftImgScp>();
            Tuple<ToolsGiftImgScp.AwardType, int> choosedAward = imgScp.GetChoosedAward();
            // Without a chosen award, the sound still plays but the board is left in tool mode.
            if (choosedAward != null)
            {
                board.ToolsGift(choosedAward.T1, choosedAward.T2);
                imgScp.ClearAwards();
                board.ToolsRestor(true);
            }
        }
    }
}
