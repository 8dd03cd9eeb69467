// Stand-in for the Unity 4 engine, not Unity: only the members that src/ calls, doing for src/ what the engine does,
// and Player, the host's side that loads levels and runs the scripts a frame at a time. What has no device here
// (logs, level loads, URLs, PlayerPrefs, sounds) goes to standard output.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static readonly Vector3 up = new Vector3(0, 1, 0), right = new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);
        static Quaternion Axis(float degrees, float x, float y, float z)
        {
            double half = degrees * System.Math.PI / 360;
            float s = (float)System.Math.Sin(half);
            return new Quaternion(x * s, y * s, z * s, (float)System.Math.Cos(half));
        }
        /// <summary>
        /// Unlike Unity, whose quaternion product is not normalized, this stub rescales every
        /// product to unit length, so a product whose components are all zero divides by zero.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1); }
        internal static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            Quaternion q = new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
            float n = (float)System.Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            Quaternion d = to * Inverse(from);
            if (d.w < 0)
                d = new Quaternion(-d.x, -d.y, -d.z, -d.w);
            float angle = (float)(System.Math.Acos(System.Math.Min(d.w, 1f)) * 360 / System.Math.PI);
            if (angle <= maxDegreesDelta)
                return to;
            float s = (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            return Axis(maxDegreesDelta, d.x / s, d.y / s, d.z / s) * from;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / (float)System.Math.Sqrt(Vector3.Dot(direction, direction)));
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public struct Touch
    {
        public Vector3 position;
    }

    public enum KeyCode { Escape }

    public static class Mathf
    {
        public static float Sin(float f) { return (float)System.Math.Sin(f); }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static int Range(int min, int max) { return min + (int)(generator.NextDouble() * (max - min)); }
        /// <summary>
        /// The generator's NextDouble is always below 1, so this stub never returns max, whereas
        /// Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static float time;
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static List<KeyCode> keys = new List<KeyCode>();
        public static int touchCount { get { return touches.Length; } }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        public static void SetString(string key, string value) { System.Console.WriteLine("PlayerPrefs " + key + " = " + value); }
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static void LoadLevel(int index) { LoadLevel(Player.levels[index]); }
        public static void LoadLevel(string name)
        {
            System.Console.WriteLine("LoadLevel " + name);
            Player.levelToLoad = name;
        }
        public static void OpenURL(string url) { System.Console.WriteLine("OpenURL " + url); }
        public static void Quit()
        {
            System.Console.WriteLine("Quit");
            Player.quit = true;
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static bool Button(Rect position, Texture image) { return Button(position, image.name); }
        public static bool Button(Rect position, string text)
        {
            Player.buttons.Add(text + " " + position);
            foreach (Touch touch in Input.touches)
            {
                float top = Screen.height - touch.position.y;
                if (touch.position.x >= position.x && touch.position.x < position.x + position.width && top >= position.y && top < position.y + position.height)
                    return true;
            }
            return false;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        /// <summary>
        /// Empty in this stub: Unity stops collisions between the two layers, but here no
        /// collisions are simulated at all, so the call has no effect.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2) { }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            // Every collider is treated as a sphere of its radius around its transform position,
            // whatever shape the Unity collider would have.
            foreach (Collider c in Player.InPlay<Collider>())
            {
                Vector3 m = ray.origin - c.transform.position;
                float b = Vector3.Dot(m, ray.direction), disc = b * b - Vector3.Dot(m, m) + c.radius * c.radius;
                float t = -b - (float)System.Math.Sqrt(disc);
                if (disc < 0 || t < 0 || t > distance)
                    continue;
                distance = t;
                hitInfo.point = ray.origin + ray.direction * t;
                hitInfo.collider = c;
            }
            return hitInfo.collider != null;
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;
        public static Object Instantiate(Object original)
        {
            // The original is cast to GameObject, so passing a Component throws
            // InvalidCastException here, where Unity would clone the component's whole GameObject.
            Transform t = ((GameObject)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            foreach (GameObject o in ((GameObject)original).Tree())
            {
                GameObject copy = (GameObject)o.MemberwiseClone();
                copy.components = o.components.Select(c => (Component)c.MemberwiseClone()).ToList();
                copies[o] = copy;
                for (int i = 0; i < o.components.Count; i++)
                    copies[o.components[i]] = copy.components[i];
                Player.objects.Add(copy);
            }
            foreach (Object copy in copies.Values)
            {
                for (System.Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = field.GetValue(copy) as Object;
                        if (value != null && copies.ContainsKey(value))
                            field.SetValue(copy, copies[value]);
                    }
                if (copy is Renderer)
                    ((Renderer)copy).material = ((Renderer)copy).material.Copy();
            }
            GameObject root = (GameObject)copies[original];
            root.name = original.name + "(Clone)";
            // The clone is always activated here, while Unity gives the clone the original's
            // active state.
            root.active = true;
            root.transform.position = position;
            root.transform.rotation = rotation;
            return root;
        }
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null)
                Player.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true;
        internal List<Component> components = new List<Component>();
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Player.objects.Add(this);
        }
        public Transform transform { get { return GetComponent<Transform>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        internal List<GameObject> Tree() { return Player.objects.Where(o => o.transform.IsChildOf(transform)).ToList(); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
    }

    public class Transform : Component
    {
        public Transform parent;
        Vector3 local;
        Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Parent localScale is never applied here, unlike Unity, where a parent's scale also moves
        /// its children's world positions.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? local : parent.position + parent.rotation * local; }
            set { local = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }
        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        internal bool IsChildOf(Transform t) { return this == t || parent != null && parent.IsChildOf(t); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Player.invokes.Add(new Player.Call { behaviour = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }
        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, null);
        }
    }

    public class Camera : Behaviour
    {
        static float tanHalfView = (float)System.Math.Tan(System.Math.PI / 6);
        /// <summary>
        /// The enabled flag is not checked here, so a disabled camera tagged MainCamera can be
        /// returned, while Unity's Camera.main picks only an enabled one.
        /// </summary>
        public static Camera main { get { return Player.InPlay<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 d = new Vector3((2 * position.x - Screen.width) * tanHalfView / Screen.height, (2 * position.y - Screen.height) * tanHalfView / Screen.height, 1);
            return new Ray(transform.position, transform.rotation * d);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float perPixel = p.z * tanHalfView / Screen.height * 2;
            return new Vector3(p.x / perPixel + Screen.width / 2f, p.y / perPixel + Screen.height / 2f, p.z);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Always a fixed 0.02 seconds with no mass, whereas Unity's default force mode divides by
        /// the body's mass and uses the physics timestep.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
    }

    public class Collider : Component
    {
        public float radius;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal bool visible;
    }

    public class TrailRenderer : Renderer { }

    public class AudioSource : Behaviour
    {
        public void Play() { System.Console.WriteLine("Play " + gameObject.name); }
    }

    public class GUIText : Component
    {
        public string text;
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
    }

    public class Texture : Object { }

    public class GUISkin : Object { }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Color GetColor(string propertyName)
        {
            Color value;
            colors.TryGetValue(propertyName, out value);
            return value;
        }
        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        internal Material Copy()
        {
            Material copy = (Material)MemberwiseClone();
            copy.colors = new Dictionary<string, Color>(colors);
            return copy;
        }
    }

    public static class Player
    {
        internal class Call
        {
            public MonoBehaviour behaviour;
            public string method;
            public float due, repeat;
        }
        public static string[] levels;
        public static System.Action<string> build;
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> buttons = new List<string>();
        public static bool quit;
        internal static string levelToLoad;
        internal static List<Call> invokes = new List<Call>();
        internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

        internal static List<T> InPlay<T>() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList(); }
        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = InPlay<MonoBehaviour>();
            foreach (MonoBehaviour b in live)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    b.Send("Start");
                }
            // Bodies only fall under gravity, once per rendered frame, and nothing collides,
            // unlike Unity's fixed-step simulation.
            foreach (Rigidbody body in InPlay<Rigidbody>())
            {
                body.velocity = body.velocity + Physics.gravity * Time.deltaTime;
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            foreach (MonoBehaviour b in live)
                if (Runs(b))
                    b.Send("Update");
            foreach (Call call in invokes.ToList())
                if (call.due <= Time.time && invokes.Contains(call))
                {
                    if (call.repeat > 0)
                        call.due += call.repeat;
                    else
                        invokes.Remove(call);
                    call.behaviour.Send(call.method);
                }
            buttons.Clear();
            foreach (MonoBehaviour b in live)
                if (Runs(b))
                    b.Send("OnGUI");
            Camera camera = Camera.main;
            foreach (Renderer renderer in camera == null ? new List<Renderer>() : InPlay<Renderer>())
            {
                Vector3 p = camera.WorldToScreenPoint(renderer.transform.position);
                bool visible = p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
                if (visible != renderer.visible)
                {
                    renderer.visible = visible;
                    foreach (MonoBehaviour b in renderer.gameObject.components.OfType<MonoBehaviour>().ToList())
                        b.Send(visible ? "OnBecameVisible" : "OnBecameInvisible");
                }
            }
            foreach (KeyValuePair<Object, float> d in destroys.ToList())
                if (d.Value <= Time.time && destroys.Remove(d))
                    Remove(d.Key);
            // Touches and keys are cleared after every frame, so Input.GetKey is true for only one
            // frame, while in Unity it stays true as long as the key is held.
            Input.touches = new Touch[0];
            Input.keys.Clear();
            if (levelToLoad != null)
            {
                foreach (GameObject o in objects.ToList())
                    Remove(o);
                destroys.Clear();
                Application.loadedLevelName = levelToLoad;
                levelToLoad = null;
                build(Application.loadedLevelName);
            }
        }

        static void Remove(Object obj)
        {
            GameObject o = obj as GameObject;
            if (o == null)
                ((Component)obj).gameObject.components.Remove((Component)obj);
            foreach (Object gone in o == null ? new List<Object> { obj } : o.Tree().SelectMany(t => t.components.Cast<Object>().Append(t)))
                gone.destroyed = true;
            if (o != null)
                objects.RemoveAll(t => t.destroyed);
            invokes.RemoveAll(c => c.behaviour.destroyed);
        }
    }
}
