/*
 * Menu button. Click plays the touch sound on the VoicePlay player found in Start, then launches
 * the CUBECLEAR_LIUBIAN mode through GameStarterScp.StartOverGame.
 */
namespace home {

    public class CubeClearLiubianButtonScp : UnityEngine.MonoBehaviour {
        private AudioControl.VoicePlayScp voicePlayScp;

        private void Start() {
            this.voicePlayScp = UnityEngine.GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
        }

        public void Click() {
            this.StartCoroutine(this.voicePlayScp.PlayAudio_Touch());
            GameStarterScp.StartOverGame(GameStarterScp.GAME.CUBECLEAR, GameStarterScp.GAMEMODE.CUBECLEAR_LIUBIAN);
        }
    }
}
