/*
 * Toggles sound. Each click plays the touch sound, swaps the button's sprite and flips a static
 * on/off flag, then turns the VoicePlay player on or off to match the new flag.
 */
namespace CubeClear
{
        public class ToolsVoiceButtonScp : UnityEngine.MonoBehaviour
        {
                private AudioControl.VoicePlayScp voicePlayScp;

                private string textureVoiceOnPath = "CubeClear/Menu/anniuyinyue";
                private string textureVoiceOffPath = "CubeClear/Menu/anniuyinyue01";
                /// <summary>
                /// Static, so one flag is shared by every instance and keeps its value across scene
                /// loads for the life of the process.
                /// </summary>
                private static bool voiceOn = true;

                private void Start()
                {
                        // Click uses this reference, so it relies on Start having run first.
                        voicePlayScp = UnityEngine.GameObject.Find("VoicePlay").GetComponent<AudioControl.VoicePlayScp>();
                }

                public void Click()
                {
                        StartCoroutine(voicePlayScp.PlayAudio_Touch());

                        // The path is chosen from the state before the flip: while voice is on, a
                        // click loads the off sprite, and while it is off, the on sprite.
                        string texturePath = voiceOn ? textureVoiceOffPath : textureVoiceOnPath;
                        UnityEngine.UI.Image image = transform.GetComponent<UnityEngine.UI.Image>();
                        image.sprite = UnityEngine.Resources.Load(texturePath, typeof(UnityEngine.Sprite)) as UnityEngine.Sprite;

                        voiceOn = voiceOn ? false : true;
                        if (voiceOn)
                        {
                                voicePlayScp.TurnOn();
                        }
                        else
                        {
                                voicePlayScp.TurnOff();
                        }
                }

        }
}
