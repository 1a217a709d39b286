/*
 * Menu button. Click first starts the touch sound coroutine on the VoicePlay player that Start
 * looks up, then launches the CUBECLEAR_BAOSHI mode through GameStarterScp.StartOverGame, so a
 * click relies on Start having run.
 */
namespace home
{
        public class CubeClearBaoshiButtonScp : UnityEngine.MonoBehaviour
        {
                private AudioControl.VoicePlayScp voicePlayScp;

                private void Start()
                {
                        voicePlayScp = UnityEngine.GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
                }

                public void Click()
                {
                        StartCoroutine(voicePlayScp.PlayAudio_Touch());
                        GameStarterScp.StartOverGame(GameStarterScp.GAME.CUBECLEAR, GameStarterScp.GAMEMODE.CUBECLEAR_BAOSHI);
                }

        }

}
