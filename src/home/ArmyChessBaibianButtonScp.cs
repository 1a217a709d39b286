/*
 * Menu button. Click starts the JUNQI_BAIBIANFANQI mode through GameStarterScp.StartOverGame and
 * then starts the touch sound coroutine on the VoicePlay player that Start looks up, so a click
 * relies on Start having run.
 */
namespace home
{
        public class ArmyChessBaibianButtonScp : UnityEngine.MonoBehaviour
        {
                private AudioControl.VoicePlayScp voicePlayScp;

                private void Start()
                {
                        voicePlayScp = UnityEngine.GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
                }

                public void Click()
                {
                        GameStarterScp.StartOverGame(GameStarterScp.GAME.JUNQI, GameStarterScp.GAMEMODE.JUNQI_BAIBIANFANQI);
                        StartCoroutine(voicePlayScp.PlayAudio_Touch());
                }

        }

}
