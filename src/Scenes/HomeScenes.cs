using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Scenes
{
    /// <summary>
    /// The two apps' home scenes: AppEntryScp, both canvas layouts (active, AppEntryScp.Awake
    /// keeps one), VoicePlay and the four mode buttons in each canvas.
    /// </summary>
    public static class HomeScenes
    {
        public static void BuildJunqi()
        {
            foreach (Transform canvas in BuildHome())
            {
                Button<home.ArmyChessClassicalButtonScp>("ClassicalButton", canvas, s => s.Click);
                Button<home.ArmyChessZhadanButtonScp>("ZhadanButton", canvas, s => s.Click);
                Button<home.ArmyChessRangziButtonScp>("RangziButton", canvas, s => s.Click);
                Button<home.ArmyChessBaibianButtonScp>("BaibianButton", canvas, s => s.Click);
            }
        }

        public static void BuildBlockPuzzle()
        {
            foreach (Transform canvas in BuildHome())
            {
                Button<home.CubeClearBaibianButtonScp>("BaibianButton", canvas, s => s.Click);
                Button<home.CubeClearLiubianButtonScp>("LiubianButton", canvas, s => s.Click);
                Button<home.CubeClearBaoshiButtonScp>("BaoshiButton", canvas, s => s.Click);
                Button<home.CubeClearXiaomiefangkuaiButtonScp>("XiaomiefangkuaiButton", canvas, s => s.Click);
            }
        }

        static Transform[] BuildHome()
        {
            new GameObject("AppEntry").AddComponent<home.AppEntryScp>();
            GameObject voicePlay = new GameObject("VoicePlay");
            voicePlay.AddComponent<AudioSource>();
            voicePlay.AddComponent<AudioControl.VoicePlayScp>();
            return new Transform[] { UI("Canvas", null), UI("Canvas2", null) };
        }

        /// <summary>
        /// A UI object (with a RectTransform) under parent, or a root when parent is null.
        /// </summary>
        internal static Transform UI(string name, Transform parent)
        {
            GameObject go = new GameObject(name, typeof(RectTransform));
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            return go.transform;
        }

        internal static Text Text(string name, Transform parent)
        {
            return UI(name, parent).gameObject.AddComponent<Text>();
        }

        /// <summary>
        /// A button carrying script T, its onClick wired to the method that click picks, as the
        /// Unity inspector would.
        /// </summary>
        internal static T Button<T>(string name, Transform parent, Func<T, UnityAction> click) where T : MonoBehaviour
        {
            GameObject go = UI(name, parent).gameObject;
            T scp = go.AddComponent<T>();
            go.AddComponent<Button>().onClick.AddListener(click(scp));
            return scp;
        }
    }
}
