// Host part of the Unity engine stand-in; none of this is Unity's API. It does what the engine's
// player does around the scripts: the host registers levels and prefab resources, sets the held
// buttons and axes, clicks GUI buttons and runs one frame per Frame() call. What the frame drew
// (sprites, visible beams, GUI labels and buttons) is kept as text lines in drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly HashSet<string> buttons = new HashSet<string>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// <summary>The text of the GUI button clicked in the next frame.</summary>
        public static string click;
        public static readonly List<string> drawn = new List<string>();

        public static void AddLevel(string name, Action build) { Application.levels.Add(Tuple.Create(name, build)); }

        /// <summary>Takes the object out of the scene, as a prefab asset, and serves it at that path.</summary>
        public static void AddResource(string path, GameObject prefab)
        {
            Resources.assets[path] = prefab;
            Unlist(prefab);
        }

        static void Unlist(GameObject g)
        {
            GameObject.scene.Remove(g);
            foreach (Transform child in g.transform.children)
                Unlist(child.gameObject);
        }

        /// <summary>Empties the scene and forgets levels, resources, input and time scale.</summary>
        public static void Clear()
        {
            foreach (GameObject g in GameObject.scene.ToArray())
                Object.Leave(g);
            Physics2D.Clear();
            Application.levels.Clear();
            Application.pending = -1;
            Application.loadedLevel = 0;
            Resources.assets.Clear();
            buttons.Clear();
            axes.Clear();
            click = null;
            Input.NextFrame();
            Time.timeScale = 1;
        }

        /// <summary>Awake and Start, FixedUpdate and a physics step, Update, drawing and OnGUI, then a level load asked for.</summary>
        public static void Frame()
        {
            Input.NextFrame();
            List<MonoBehaviour> waking;
            while ((waking = Live().Where(m => !m.awoken).ToList()).Count > 0)
                foreach (MonoBehaviour m in waking.Where(m => !m.destroyed))
                {
                    m.awoken = true;
                    m.Call("Awake");
                }
            foreach (MonoBehaviour m in Live().ToList())
                if (!m.started && !m.destroyed)
                {
                    m.started = true;
                    m.Call("Start");
                }
            if (Time.timeScale > 0)
            {
                Broadcast("FixedUpdate");
                Physics2D.Step();
            }
            Broadcast("Update");
            drawn.Clear();
            foreach (GameObject g in GameObject.scene)
                Draw(g);
            Broadcast("OnGUI");
            click = null;
            if (Application.pending >= 0)
                Application.Load();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return GameObject.scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(m => !m.destroyed);
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour m in Live())
                if (m.started)
                    m.Call(message);
        }

        static void Draw(GameObject g)
        {
            SpriteRenderer s = g.GetComponent<SpriteRenderer>();
            if (s != null)
                drawn.Add(("sprite " + g.name + " " + g.transform.position + " " + s.color + " " + (s.sprite == null ? "-" : s.sprite.name)
                    + " " + g.GetComponent<Animator>()).TrimEnd());
            LineRenderer line = g.GetComponent<LineRenderer>();
            if (line != null && line.width > 0)
                drawn.Add("beam " + line.positions[0] + " -> " + line.positions[1]);
        }
    }
}
