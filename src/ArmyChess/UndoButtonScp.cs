/*
 * Handles the undo button. A tap plays the touch sound, then either undoes a move on the board
 * while the player still has undo credits or offers a reward video ad. When the ad finishes, or
 * cannot be shown, the board's ResetUndo is called. SetUndoCount keeps the label in step, showing
 * the count or "Ad" once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

namespace ArmyChess
{
    public class UndoButtonScp : MonoBehaviour
    {
        AudioControl.VoicePlayScp voicePlayScp;
        Text undoCountText;
        void Start()
        {
            voicePlayScp = GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
			undoCountText = transform.Find("UndoCountText").GetComponent<Text>();
        }
        public void Click()
        {
            StartCoroutine(voicePlayScp.PlayAudio_Touch());
            ChessBoardScp chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
            if (chessBoardScp.undoCntPlayer > 0)
            {
                chessBoardScp.Undo();
            }
            else
            {
                    ShowOptions options = new ShowOptions();
                    options.resultCallback = HandleUndoAdShowResult;
                    bool success = Ads.AdsScp.ShowVideoRewardAds(Ads.AdsScp.AdsVideoRewardType.UNDO, chessBoardScp.gameMode, options);
                    // A false return from ShowVideoRewardAds leads straight to ResetUndo, the same
                    // call that a finished ad makes.
                    if (!success)
                    {
                        chessBoardScp.ResetUndo();
                    }
            }
        }

        public void SetUndoCount(int cnt){
			undoCountText.text = cnt > 0 ? cnt.ToString() : "Ad";
		}
        /// <summary>
        /// This is static, so it has no instance fields and must look the board up by name. Only a
        /// finished ad calls ResetUndo; skipped and failed results change nothing.
        /// </summary>
        public static void HandleUndoAdShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    {
                        ChessBoardScp chessBoardScp = GameObject.Find("ChessBoard").GetComponent<ChessBoardScp>();
                        chessBoardScp.ResetUndo();
                    }
                    break;
                case ShowResult.Skipped:
                    break;
                case ShowResult.Failed:
                    break;
            }
        }
    }
}
