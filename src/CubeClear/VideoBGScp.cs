/*
 * Shows a tool's tip video in the child TipsVideo when that tool has a path in the static map, and
 * hides its own game object otherwise.
 */
using System.Collections.Generic;

namespace CubeClear
{
        public class VideoBGScp : UnityEngine.MonoBehaviour
        {
                // 工具播放的视频
                public static Dictionary<ToolsButtonScp.ToolsType, string> videoPathTools = new Dictionary<ToolsButtonScp.ToolsType, string>();
                // 基础游戏播放的视频
                public static Dictionary<home.GameStarterScp.GAMEMODE, string> videoPathGames = new Dictionary<home.GameStarterScp.GAMEMODE, string>();

                /// <summary>
                /// Both maps start empty and are public and static. A tool with no entry in
                /// videoPathTools makes this method deactivate this game object instead of playing
                /// anything.
                /// </summary>
                public void PlayToolsTips(ToolsButtonScp.ToolsType toolsType)
                {
                        bool showTips = videoPathTools.ContainsKey(toolsType);
                        if (showTips)
                        {
                                string path = videoPathTools[toolsType];
                                TipsVideoScp tipsVideoScp = transform.Find("TipsVideo").GetComponent<TipsVideoScp>();
                                tipsVideoScp.Play(path);
                        }
                        else
                        {
                                gameObject.SetActive(false);
                        }
                }

        }

}
