// Stand-in for the game engine (not the engine itself): the frame loop that the engine runs, and the
// static services the game's scripts call (Time, Input, Screen, GUI, Application, PlayerPrefs, Debug,
// Gizmos). The host (play/) builds the scenes, feeds touches in, calls Engine.Frame and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> log = new List<string>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float wakeAt, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();

        public static void Log(string line) => log.Add(line);
        internal static void LogException(MonoBehaviour where, string message, Exception e) =>
            Log($"exception in {where.GetType().Name}.{message}: {e.GetType().Name}: {e.Message}");

        // A fresh start of the program: no scene, the stored values that the file holds, time at zero.
        public static void Reset()
        {
            Unload();
            log.Clear();
            PlayerPrefs.Load();
            GUI.drawn.Clear();
            Gizmos.drawn.Clear();
            Input.touches.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
        }

        // A prefab is kept out of the scene: it never runs and is only cloned.
        public static void MakePrefab(GameObject root)
        {
            objects.Remove(root);
            foreach (Transform child in root.transform.children) MakePrefab(child.gameObject);
        }

        public static void LoadLevel(int level)
        {
            Unload();
            Application.pendingLevel = -1;
            Application.loadedLevel = level;
            Log("level " + level + " loaded");
            Application.levelBuilder?.Invoke(level);
        }

        private static void Unload()
        {
            foreach (GameObject o in objects.ToList()) o.DestroyTree();
            destroys.Clear();
            invokes.Clear();
            routines.Clear();
            Physics.Clear();
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Resume((owner, routine, 0, 0));
        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        private static void Resume((MonoBehaviour owner, IEnumerator routine, float, int) r)
        {
            try
            {
                if (!r.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                LogException(r.owner, "coroutine", e);
                return;
            }
            object wait = r.routine.Current;
            if (wait is AsyncOperation) Resume(r);
            else if (wait is WaitForSeconds w) routines.Add((r.owner, r.routine, Time.time + w.seconds, 0));
            else routines.Add((r.owner, r.routine, 0, Time.frameCount + 1));
        }

        private static IEnumerable<Behaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();

        // One frame of 1/60 s scaled by Time.timeScale.
        public static void Frame()
        {
            Time.frameCount++;
            // Every frame lasts 1/60 s of game time, scaled; Unity's deltaTime measures the real
            // time since the last frame.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;

            foreach (GameObject o in objects.ToList())
                foreach (Behaviour b in o.components.OfType<Behaviour>().ToList())
                    if (!o.activeInHierarchy) b.wasActive = false;
                    else if (!b.wasActive)
                    {
                        // Awake waits for the first frame in which the object is active; Unity
                        // calls it when the object is loaded, instantiated or first activated.
                        b.wasActive = true;
                        if (b is AudioSource { playOnAwake: true } source) source.Play();
                        if (b is MonoBehaviour m && !m.awoken)
                        {
                            m.awoken = true;
                            m.Send("Awake");
                        }
                    }
            foreach (MonoBehaviour m in Running().OfType<MonoBehaviour>())
                if (m.enabled && !m.started && m)
                {
                    m.started = true;
                    m.Send("Main");
                    m.Send("Start");
                }
            Physics.Step();

            foreach (MonoBehaviour m in Running().OfType<MonoBehaviour>()) if (m.enabled && m) m.Send("Update");

            var due = routines.Where(r => Time.time >= r.wakeAt && Time.frameCount >= r.frame).ToList();
            routines.RemoveAll(due.Contains);
            foreach (var r in due) if (r.owner && r.owner.gameObject.activeInHierarchy) Resume(r);

            var calls = invokes.Where(i => Time.time >= i.due).ToList();
            invokes.RemoveAll(calls.Contains);
            foreach (var call in calls) if (call.owner) call.owner.Send(call.method);

            GUI.drawn.Clear();
            foreach (MonoBehaviour m in Running().OfType<MonoBehaviour>()) if (m.enabled && m) m.Send("OnGUI");

            var gone = destroys.Where(d => Time.time >= d.due).ToList();
            destroys.RemoveAll(gone.Contains);
            foreach (var (obj, _) in gone)
                if (obj is GameObject o && o)
                {
                    o.transform.parent?.children.Remove(o.transform);
                    o.DestroyTree();
                    Log("destroyed " + o.name);
                }
                else if (obj is Component c && c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }

            if (Application.pendingLevel >= 0) LoadLevel(Application.pendingLevel);
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
        public static int frameCount;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Loads at the end of the frame, so a coroutine that waits for it goes on at once.
    public class AsyncOperation { }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // Set by the host each frame.
        public static readonly List<Touch> touches = new List<Touch>();
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed and writable here; in Unity these are read-only and give the real window size.
        /// </summary>
        public static int width = 1200, height = 600;
    }

    public static class Application
    {
        public static int loadedLevel;
        internal static int pendingLevel = -1;
        // Set by the host: builds the scene of a level.
        public static Action<int> levelBuilder;

        public static void LoadLevel(int index) => pendingLevel = index;
        public static AsyncOperation LoadLevelAsync(int index)
        {
            pendingLevel = index;
            return new AsyncOperation();
        }
    }

    public static class PlayerPrefs
    {
        // Where the values are kept between runs, one "key=value" a line, when the host names a file.
        public static string file;
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            // Rewrites the whole file on every SetInt, while Unity writes PlayerPrefs on quit or
            // on PlayerPrefs.Save.
            if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
        }

        internal static void Load()
        {
            values.Clear();
            if (file == null || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int at = line.LastIndexOf('=');
                values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log("log: " + message);
    }

    public static class GUI
    {
        // What OnGUI drew this frame, for the host to print; rects have their origin top left.
        public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();

        public static void Box(Rect position, string text, GUIStyle style) => drawn.Add(("box", text, position));

        // True in the frame in which a touch begins inside the rect.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            // The style is ignored. Unity draws the button with it and returns true when the click
            // is released over the button.
            drawn.Add(("button", text, position));
            return Input.touches.Any(t => t.phase == TouchPhase.Began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static readonly List<(Color color, Vector3 from, Vector3 direction)> drawn = new List<(Color, Vector3, Vector3)>();
        public static void DrawRay(Vector3 from, Vector3 direction) => drawn.Add((color, from, direction));
    }
}
