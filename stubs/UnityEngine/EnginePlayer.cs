// Stand-in only (no Unity counterpart): the part of the Unity player that the host (host/) and
// the tests drive - the scene list, frames, and a user's clicks, taps and drags.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EnginePlayer
    {
        /// <summary>Clears the previous run, hands over the scene list and loads the first scene.</summary>
        public static void Start(IDictionary<string, Action> scenes, string firstScene)
        {
            Engine.Reset();
            Input.Reset();
            Advertisements.Advertisement.ResetForTest();
            MtaService.calls.Clear();
            Appirater.Appirater.calls.Clear();
            Application.openedURLs.Clear();
            Engine.scenes = scenes;
            Engine.LoadSceneNow(firstScene);
        }

        public static string ActiveScene { get { return Engine.activeScene; } }
        public static int SceneLoads { get { return Engine.sceneLoads; } }

        public static void Frame() { Engine.Frame(); }

        /// <summary>Runs frames for this much game time; in real time too when asked.</summary>
        public static void Wait(float seconds, bool realTime = false)
        {
            int frames = Mathf.CeilToInt(seconds / Time.deltaTime);
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame();
                if (realTime) Thread.Sleep((int)(Time.deltaTime * 1000));
            }
        }

        /// <summary>Runs frames until the condition holds or the real time runs out.</summary>
        public static bool RunUntil(Func<bool> condition, float realSeconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(realSeconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Engine.Frame();
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>Clicks the active Button or Toggle of that name during the next frame.</summary>
        public static bool Click(string name)
        {
            bool done = false;
            Engine.Frame(() =>
            {
                GameObject go = GameObject.Find(name);
                if (go == null) return;
                Button button = go.GetComponent<Button>();
                Toggle toggle = go.GetComponent<Toggle>();
                if (button != null && button.interactable) { done = true; button.onClick.Invoke(); }
                else if (toggle != null && toggle.interactable) { done = true; toggle.Click(); }
            });
            return done;
        }

        /// <summary>Picks an entry of the active Dropdown of that name during the next frame.</summary>
        public static bool Choose(string name, int index)
        {
            bool done = false;
            Engine.Frame(() =>
            {
                GameObject go = GameObject.Find(name);
                Dropdown dropdown = go == null ? null : go.GetComponent<Dropdown>();
                if (dropdown == null) return;
                done = true;
                dropdown.value = index;
            });
            return done;
        }

        /// <summary>Presses and releases at a screen point (pixels, origin bottom-left).</summary>
        public static void Tap(float x, float y)
        {
            Input.SetMouse(new Vector3(x, y, 0), true);
            Engine.Frame();
            Input.SetMouse(new Vector3(x, y, 0), false);
            Engine.Frame();
        }

        /// <summary>Presses at the first point, moves to the second over a few frames and releases.</summary>
        public static void Drag(float x1, float y1, float x2, float y2)
        {
            const int steps = 5;
            Input.SetMouse(new Vector3(x1, y1, 0), true);
            Engine.Frame();
            for (int i = 1; i <= steps; i++)
            {
                Input.SetMouse(Vector3.Lerp(new Vector3(x1, y1, 0), new Vector3(x2, y2, 0), i / (float)steps), true);
                Engine.Frame();
            }
            Input.SetMouse(new Vector3(x2, y2, 0), false);
            Engine.Frame();
        }

        /// <summary>The active objects as an indented tree, with their texts and controls.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("scene " + Engine.activeScene);
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.transform.parent == null) Show(go.transform, 0, sb);
            }
            return sb.ToString();
        }

        private static void Show(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeSelf) return;
            sb.Append(new string(' ', depth * 2)).Append(t.name);
            Text text = t.GetComponent<Text>();
            if (text != null && text.text != "") sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            if (t.GetComponent<Button>() != null) sb.Append(" [button]");
            Toggle toggle = t.GetComponent<Toggle>();
            if (toggle != null) sb.Append(toggle.isOn ? " [toggle on]" : " [toggle off]");
            Dropdown dropdown = t.GetComponent<Dropdown>();
            if (dropdown != null) sb.Append(" [dropdown ").Append(dropdown.value).Append(']');
            sb.AppendLine();
            foreach (Transform c in t) Show(c, depth + 1, sb);
        }
    }
}
