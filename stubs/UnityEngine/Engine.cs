// Plain stand-in for the Unity engine: time, input, levels, resources, logging, renderers,
// animator, camera and the immediate-mode GUI, which draws as text lines. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// This is always the fixed 0.02 step times timeScale, whereas Unity's deltaTime is the
        /// measured frame time.
        /// </summary>
        public static float deltaTime { get { return Physics2D.step * timeScale; } }
    }

    public static class Input
    {
        static HashSet<string> _held = new HashSet<string>(), _down = new HashSet<string>();

        internal static void NextFrame()
        {
            _down = new HashSet<string>(Host.buttons.Except(_held));
            _held = new HashSet<string>(Host.buttons);
        }

        public static bool GetButton(string buttonName) { return _held.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return _down.Contains(buttonName); }

        public static float GetAxis(string axisName)
        {
            // Any axis not in Host.axes reads 0, and a held value comes back unsmoothed; Unity
            // throws for an axis not defined in its input settings and eases keyboard axes.
            float value;
            return Host.axes.TryGetValue(axisName, out value) ? value : 0;
        }
    }

    public static class Application
    {
        internal static readonly List<Tuple<string, Action>> levels = new List<Tuple<string, Action>>();
        internal static int pending = -1;

        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { return levels.Count > loadedLevel ? levels[loadedLevel].Item1 : ""; } }

        public static void LoadLevel(int index) { pending = index; }
        public static void LoadLevel(string name) { pending = levels.FindIndex(l => l.Item1 == name); }

        /// <summary>Stands in for the browser: prints the address.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

        /// <summary>Every object leaves the scene, then the level's builder runs again.</summary>
        internal static void Load()
        {
            int index = pending;
            pending = -1;
            foreach (GameObject g in GameObject.scene.ToArray())
                Object.Leave(g);
            Physics2D.Clear();
            loadedLevel = index;
            levels[index].Item2();
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

        public static T Load<T>(string path) where T : Object
        {
            GameObject asset;
            if (!assets.TryGetValue(path, out asset))
                return null;
            return asset as T ?? asset.GetComponent<T>();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public class Shader : Object
    {
        /// <summary>
        /// This always returns a new shader, where Unity returns null for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class ParticleSystem : Component
    {
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public Material material;

        /// <summary>A unit box at the object's place, scaled by its scale.</summary>
        public Bounds bounds
        {
            get
            {
                // Unity's bounds enclose the sprite or mesh that is drawn; here the size comes
                // from scale alone.
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        internal float width;
        internal readonly Vector3[] positions = new Vector3[2];

        /// <summary>
        /// SetColors does nothing here; Unity's sets the line's start and end colours.
        /// </summary>
        public void SetColors(Color start, Color end) { }
        public void SetWidth(float start, float end) { width = Math.Max(start, end); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Animator : Component
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { _values[name] = value; }
        public void SetFloat(string name, float value) { _values[name] = value; }
        public bool GetBool(string name) { object v; return _values.TryGetValue(name, out v) && (bool)v; }
        public float GetFloat(string name) { object v; return _values.TryGetValue(name, out v) ? (float)v : 0; }

        public override string ToString() { return string.Join(" ", _values.Select(v => v.Key + "=" + v.Value)); }
    }

    /// <summary>Orthographic: sees orthographicSize up and down, times aspect left and right.</summary>
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public float aspect = (float)Screen.width / Screen.height;
    }

    public static class GeometryUtility
    {
        /// <summary>Left, right, bottom, top, near and far planes of the camera's view box, normals inward.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera cam)
        {
            Vector3 p = cam.transform.position;
            float h = cam.orthographicSize, w = h * cam.aspect;
            return new[]
            {
                new Plane(new Vector3(1, 0, 0), w - p.x), new Plane(new Vector3(-1, 0, 0), w + p.x),
                new Plane(new Vector3(0, 1, 0), h - p.y), new Plane(new Vector3(0, -1, 0), h + p.y),
                new Plane(new Vector3(0, 0, 1), -0.3f - p.z), new Plane(new Vector3(0, 0, -1), 1000 + p.z),
            };
        }

        /// <summary>True unless the box lies wholly outside one of the planes.</summary>
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            Vector3 c = bounds.center, e = bounds.extents;
            return planes.All(pl => pl.normal.x * c.x + pl.normal.y * c.y + pl.normal.z * c.z + pl.distance
                + Math.Abs(pl.normal.x) * e.x + Math.Abs(pl.normal.y) * e.y + Math.Abs(pl.normal.z) * e.z >= 0);
        }
    }

    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];

        public GUIStyle FindStyle(string styleName) { return customStyles.FirstOrDefault(s => s.name == styleName); }
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static void Label(Rect position, string text) { Label(position, text, null); }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Host.drawn.Add("label \"" + text + "\"" + (style == null ? "" : " (" + style.name + ")"));
        }
    }

    public static class GUILayout
    {
        public static void Label(string text) { GUI.Label(new Rect(), text); }

        /// <summary>True on the frame the host clicks the button with this text.</summary>
        public static bool Button(string text)
        {
            Host.drawn.Add("button \"" + text + "\"");
            return Host.click == text;
        }

        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }

    public class HideInInspector : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The attribute is ignored here; Unity adds the required component when the attributed one
        /// is added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
