/*
 * Plays a tips video by pointing the VideoPlayer on this object at the given path and starting it.
 */
using UnityEngine;
using UnityEngine.Video;

namespace CubeClear
{
    /// <summary>
    /// The tips video under VideoBG.
    /// </summary>
    public class TipsVideoScp : MonoBehaviour
    {
        public void Play(string path)
        {
            VideoPlayer videoPlayer = GetComponent<VideoPlayer>();
            // The path is used as the player's url, so it must be a location the VideoPlayer can
            // open.
            videoPlayer.url = path;
            videoPlayer.Play();
        }
    }
}
