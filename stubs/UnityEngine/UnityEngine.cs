// Stands in for the Unity engine core (UnityEngine.CoreModule): objects, game objects, components,
// transforms, the MonoBehaviour life cycle, coroutine handles, time, debug log, application, screen,
// input, player prefs, math types, random and Resources (with the text view files).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName() => objectName;

        internal virtual void SetName(string value)
        {
            objectName = value;
        }

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other) || (other == null && destroyed);

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is Component component ? component.gameObject : original as GameObject;
            // Objects that are neither game objects nor components come back as shallow copies
            // that keep the original name; Unity appends (Clone) to the name of such copies as
            // well.
            if (source is null)
                return (T)original.ShallowCopy();
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            GameObject copy = GameObject.CopyTree(source, map, made);
            foreach (GameObject go in made)
            {
                foreach (Component c in go.components)
                {
                    c.AfterCopy(map);
                    RemapFields(c, map);
                }
            }
            copy.name = source.name + "(Clone)";
            if (IsNull(parent))
                copy.transform.localPosition = source.transform.position;
            else
                copy.transform.SetParent(parent);
            foreach (GameObject go in made)
            {
                PlayerLoop.objects.Add(go);
                go.isLive = true;
            }
            if (copy.activeInHierarchy)
                copy.Activate();
            return (T)map[original];
        }

        // Fields of game types that point into the copied tree are pointed at the copies; arrays and
        // lists of engine objects are copied the same way so that the copy does not share them.
        private static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Object).Assembly;
            for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                        f.SetValue(c, mapped);
                    else if (value is Array array && array.Rank == 1 && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        Array fresh = (Array)array.Clone();
                        for (int i = 0; i < fresh.Length; i++)
                            fresh.SetValue(Remap(fresh.GetValue(i), map), i);
                        f.SetValue(c, fresh);
                    }
                    else if (value is IList list && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)
                        && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
                    {
                        IList fresh = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object item in list)
                            fresh.Add(Remap(item, map));
                        f.SetValue(c, fresh);
                    }
                }
            }
        }

        private static object Remap(object item, Dictionary<Object, Object> map)
        {
            return item is Object o && map.TryGetValue(o, out Object mapped) ? mapped : item;
        }

        public static void Destroy(Object obj)
        {
            // Everything happens at once here: OnDisable and OnDestroy run, the object leaves its
            // parent and compares equal to null before Destroy returns. Unity defers destruction
            // until after the current Update loop, so the object and its place in the hierarchy
            // stay for the rest of the frame.
            if (IsNull(obj))
                return;
            if (obj is GameObject go)
                go.DestroyTree();
            else if (obj is Component c)
                c.gameObject.DestroyComponent(c);
            else
                obj.destroyed = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isLive;

        public GameObject(string name) : this(name, true)
        {
            isLive = true;
            PlayerLoop.objects.Add(this);
        }

        internal GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform)
            {
                var t = new Transform();
                t.go = this;
                components.Add(t);
            }
        }

        public Transform transform => (Transform)components[0];

        public bool activeSelf => activeSelfFlag;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; !(t is null); t = t.parentT)
                {
                    if (!t.go.activeSelfFlag)
                        return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value)
                return;
            bool was = activeInHierarchy;
            activeSelfFlag = value;
            if (!isLive || destroyed || was == activeInHierarchy)
                return;
            if (value)
                Activate();
            else
                Deactivate();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || typeof(Transform).IsAssignableFrom(type))
            {
                Debug.LogError("AddComponent: cannot add " + (type == null ? "null" : type.Name) + " to " + name);
                return null;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (isLive && c is MonoBehaviour mb && activeInHierarchy)
                PlayerLoop.Wake(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                    return found;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                    return c;
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            var all = new List<T>();
            Collect(all, false, true);
            return all.Count > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var all = new List<T>();
            Collect(all, includeInactive, false);
            return all.ToArray();
        }

        private void Collect<T>(List<T> into, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    into.Add(found);
                    if (firstOnly)
                        return;
                }
            }
            foreach (Transform child in transform.children)
            {
                child.go.Collect(into, includeInactive, firstOnly);
                if (firstOnly && into.Count > 0)
                    return;
            }
        }

        // Behaviours of this object and of the descendants that are active themselves (all when activeOnly is false).
        internal List<MonoBehaviour> Behaviours(bool activeOnly)
        {
            var list = new List<MonoBehaviour>();
            AddBehaviours(list, activeOnly);
            return list;
        }

        private void AddBehaviours(List<MonoBehaviour> list, bool activeOnly)
        {
            foreach (Component c in components)
            {
                if (c is MonoBehaviour mb)
                    list.Add(mb);
            }
            foreach (Transform child in transform.children)
            {
                if (!activeOnly || child.go.activeSelfFlag)
                    child.go.AddBehaviours(list, activeOnly);
            }
        }

        internal void Activate()
        {
            foreach (MonoBehaviour mb in Behaviours(true))
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                    PlayerLoop.Wake(mb);
            }
        }

        internal void Deactivate()
        {
            foreach (MonoBehaviour mb in Behaviours(true))
                PlayerLoop.Sleep(mb);
        }

        internal void DestroyTree()
        {
            List<MonoBehaviour> all = Behaviours(false);
            foreach (MonoBehaviour mb in all)
                PlayerLoop.Sleep(mb);
            foreach (MonoBehaviour mb in all)
            {
                if (mb.awoken && !mb.destroyed)
                {
                    mb.awoken = false;
                    PlayerLoop.Call(mb, "OnDestroy");
                }
            }
            Transform t = transform;
            if (!(t.parentT is null))
            {
                t.parentT.children.Remove(t);
                t.parentT = null;
            }
            MarkDestroyed();
        }

        private void MarkDestroyed()
        {
            destroyed = true;
            PlayerLoop.objects.Remove(this);
            foreach (Component c in components)
                c.destroyed = true;
            foreach (Transform child in transform.children)
                child.go.MarkDestroyed();
        }

        internal void DestroyComponent(Component c)
        {
            if (c is Transform)
            {
                Debug.LogError("Can't destroy the Transform of " + name + "; destroy the GameObject instead.");
                return;
            }
            if (c is MonoBehaviour mb)
            {
                PlayerLoop.Sleep(mb);
                if (mb.awoken)
                {
                    mb.awoken = false;
                    PlayerLoop.Call(mb, "OnDestroy");
                }
            }
            components.Remove(c);
            c.destroyed = true;
        }

        internal static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> made)
        {
            var copy = new GameObject(source.name, false);
            copy.activeSelfFlag = source.activeSelfFlag;
            map[source] = copy;
            made.Add(copy);
            foreach (Component c in source.components)
            {
                // Each component is a memberwise copy, so private and non-serialized fields carry
                // over, and references other than engine objects stay shared with the original
                // except for the engine-object arrays and lists that RemapFields copies. Unity
                // copies only serialized fields, deeply, and leaves the others at their initial
                // values.
                var cc = (Component)c.ShallowCopy();
                cc.go = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
                CopyTree(child.go, map, made);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        internal override string GetName() => go.name;

        internal override void SetName(string value)
        {
            go.name = value;
        }

        internal virtual void AfterCopy(Dictionary<Object, Object> map)
        {
        }

        public T GetComponent<T>() => go.GetComponent<T>();

        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();

        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        public Vector3 localPosition { get; set; }

        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // Only the parents' positions are added; Unity also applies the parents' rotation and
            // scale, so world positions differ here whenever an ancestor is rotated or scaled.
            get { return parentT is null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT is null ? value : value - parentT.position; }
        }

        public Transform parent
        {
            get { return parentT; }
        }

        public int childCount => children.Count;

        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException; Unity throws a
        /// UnityException reporting the child out of bounds.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p) => SetParent(p, true);

        // Local position, rotation and scale are kept whatever worldPositionStays says.
        public void SetParent(Transform p, bool worldPositionStays)
        {
            // Unity, when worldPositionStays is true, as the one-argument SetParent passes,
            // rewrites the local values so that the world position, rotation and scale stay as
            // they were.
            if (ReferenceEquals(p, parentT))
                return;
            for (Transform t = p; !(t is null); t = t.parentT)
            {
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("SetParent: " + name + " cannot become a child of its own descendant.");
                    return;
                }
            }
            bool was = go.activeInHierarchy;
            if (!(parentT is null))
                parentT.children.Remove(this);
            parentT = p;
            if (!(p is null))
                p.children.Add(this);
            if (go.isLive && !go.destroyed && was != go.activeInHierarchy)
            {
                if (was)
                    go.Deactivate();
                else
                    go.Activate();
            }
        }

        // "a/b/c": each step is a direct child of the one before, inactive children included.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0)
                    continue;
                Transform next = null;
                foreach (Transform child in t.children)
                {
                    if (child.go.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next is null)
                    return null;
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        internal override void AfterCopy(Dictionary<Object, Object> map)
        {
            parentT = !(parentT is null) && map.TryGetValue(parentT, out Object p) ? (Transform)p : null;
            children = children.ConvertAll(c => (Transform)map[c]);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        private bool enabledFlag = true;

        public bool enabled
        {
            get
            {
                return enabledFlag;
            }
            set
            {
                if (enabledFlag != value)
                {
                    enabledFlag = value;
                    EnabledChanged();
                }
            }
        }

        internal virtual void EnabledChanged()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool enabledCalled;

        internal override void EnabledChanged()
        {
            if (!go.isLive || destroyed || !awoken || !go.activeInHierarchy)
                return;
            if (enabled)
                PlayerLoop.Wake(this);
            else if (enabledCalled)
            {
                enabledCalled = false;
                PlayerLoop.Call(this, "OnDisable");
            }
        }

        internal override void AfterCopy(Dictionary<Object, Object> map)
        {
            awoken = false;
            started = false;
            enabledCalled = false;
        }

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => PlayerLoop.StopCoroutines(this, c => ReferenceEquals(c.routine, routine));

        public void StopCoroutine(Coroutine routine) => PlayerLoop.StopCoroutines(this, c => ReferenceEquals(c, routine));

        // A coroutine method's enumerator is of the compiler-made type "<Method>d__N".
        public void StopCoroutine(string methodName) => PlayerLoop.StopCoroutines(this, c => c.routine.GetType().Name.StartsWith("<" + methodName + ">"));
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal double resumeAt;
        internal int lastFrame = -1;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;

        public bool isDone { get; internal set; }

        internal string sceneName;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(Text(message));

        public static void LogWarning(object message) => Console.Out.WriteLine("Warning: " + Text(message));

        public static void LogError(object message) => Console.Out.WriteLine("Error: " + Text(message));

        public static void LogFormat(string format, params object[] args) => Log(string.Format(CultureInfo.InvariantCulture, format, args));

        private static string Text(object message) => message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer,
        LinuxEditor
    }

    public static class Application
    {
        // The player plays the editor's part.
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsEditor
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXEditor : RuntimePlatform.LinuxEditor;

        // Set by the host; empty keeps PlayerPrefs in memory only.
        public static string persistentDataPath { get; set; } = "";
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 1080 by 1920; Unity reports the current size of the screen or
        /// window.
        /// </summary>
        public static int width { get; } = 1080;

        public static int height { get; } = 1920;
    }

    public static class Input
    {
        private static bool held;
        private static bool down;
        private static bool up;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 (left) is modelled, so buttons 1 and 2 always give false, where Unity
        /// reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        // Host-facing: the left button pressed at (x, y) this frame, held and moved, or released.
        public static void SetMouseDown(float x, float y)
        {
            mousePosition = new Vector3(x, y);
            held = true;
            down = true;
        }

        public static void SetMouseDrag(float x, float y)
        {
            mousePosition = new Vector3(x, y);
            held = true;
        }

        public static void SetMouseUp(float x, float y)
        {
            mousePosition = new Vector3(x, y);
            held = false;
            up = true;
        }

        internal static void EndFrame()
        {
            down = false;
            up = false;
        }
    }

    // Kept in "PlayerPrefs.txt" in Application.persistentDataPath, one entry a line:
    // "i|f|s <TAB> key <TAB> value", with \\, \t, \n and \r escaped in key and value.
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static SortedDictionary<string, object> values;

        private static SortedDictionary<string, object> Values
        {
            get
            {
                if (values == null)
                    Load();
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static float GetFloat(string key) => GetFloat(key, 0f);

        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static string GetString(string key) => GetString(key, "");

        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value ?? "";

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key) => Values.Remove(key);

        // Host-facing: every entry, sorted by key, values written as text.
        public static List<KeyValuePair<string, string>> Entries
        {
            get
            {
                var list = new List<KeyValuePair<string, string>>();
                foreach (KeyValuePair<string, object> e in Values)
                    list.Add(new KeyValuePair<string, string>(e.Key, Convert.ToString(e.Value, CultureInfo.InvariantCulture)));
                return list;
            }
        }

        public static void Save()
        {
            if (string.IsNullOrEmpty(Application.persistentDataPath))
                return;
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> e in Values)
            {
                string kind = e.Value is int ? "i" : e.Value is float ? "f" : "s";
                lines.Add(kind + "\t" + Escape(e.Key) + "\t" + Escape(Convert.ToString(e.Value, CultureInfo.InvariantCulture)));
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, FileName), lines);
        }

        private static void Load()
        {
            values = new SortedDictionary<string, object>(StringComparer.Ordinal);
            string file = string.IsNullOrEmpty(Application.persistentDataPath) ? null : Path.Combine(Application.persistentDataPath, FileName);
            if (file == null || !File.Exists(file))
                return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                    continue;
                string key = Unescape(parts[1]);
                string text = Unescape(parts[2]);
                if (parts[0] == "i" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                    values[key] = i;
                else if (parts[0] == "f" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
                    values[key] = f;
                else if (parts[0] == "s")
                    values[key] = text;
            }
        }

        private static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string Unescape(string s)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length)
                {
                    sb.Append(s[i]);
                    continue;
                }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

        public static float Clamp01(float value) => Clamp(value, 0f, 1f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

        public static float Min(float a, float b) => a < b ? a : b;

        public static int FloorToInt(float f) => (int)MathF.Floor(f);

        internal static string Text(float f) => f.ToString(CultureInfo.InvariantCulture);
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);

        public float magnitude => MathF.Sqrt(x * x + y * y);

        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);

        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;

        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public override bool Equals(object other) => other is Vector2 v && x.Equals(v.x) && y.Equals(v.y);

        public override int GetHashCode() => HashCode.Combine(x, y);

        public override string ToString() => "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ")";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y)
        {
            this.x = x;
            this.y = y;
            z = 0f;
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);

        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public override string ToString() => "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ", " + Mathf.Text(z) + ")";
    }

    // Only the Euler angles are kept; nothing rotates.
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; set; }

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };

        public override string ToString() => eulerAngles.ToString();
    }

    /// <summary>
    /// Random has no members here; Unity's class offers Range, value, InitState and more.
    /// </summary>
    public static class Random
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class CharacterController : Collider
    {
    }

    public class Renderer : Component
    {
    }

    public class MeshRenderer : Renderer
    {
    }

    public class TrailRenderer : Renderer
    {
    }

    public class ParticleSystem : Component
    {
    }

    public enum KeyCode
    {
        None,
        Space,
        Return,
        Escape,
        S
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    public static class Resources
    {
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        private static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            string last = path.Substring(path.LastIndexOf('/') + 1);
            // Only files ending in .json or .txt are looked for; Unity also loads other text asset
            // formats such as .bytes, .csv and .xml.
            if (type == typeof(TextAsset))
            {
                foreach (string ext in new[] { ".json", ".txt" })
                {
                    if (File.Exists(file + ext))
                        return new TextAsset(File.ReadAllText(file + ext)) { name = last };
                }
                return null;
            }
            // Any path gives a new, empty Sprite named after its last part, whether or not an
            // asset exists there; Unity returns null when nothing is found at the path.
            if (type == typeof(Sprite))
                return new Sprite { name = last };
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
                return null;
            if (!prefabs.TryGetValue(path, out GameObject prefab))
            {
                if (!File.Exists(file + ".prefab.txt"))
                    return null;
                prefab = BuildView(last, File.ReadAllLines(file + ".prefab.txt"), path);
                prefabs[path] = prefab;
            }
            return type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
        }

        // A view file: one line per node below the root, "Path/To/Node: Component, Component @ x,y,z";
        // a leading '-' starts the node inactive; "." names the root.
        internal static GameObject BuildView(string rootName, string[] lines, string source)
        {
            var root = new GameObject(rootName, true);
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line.Length == 0)
                    continue;
                bool inactive = line.StartsWith("-");
                line = inactive ? line.Substring(1).Trim() : line;
                int at = line.LastIndexOf('@');
                Vector3? position = null;
                if (at >= 0)
                {
                    string[] xyz = line.Substring(at + 1).Split(',');
                    float[] f = new float[3];
                    for (int i = 0; i < xyz.Length && i < 3; i++)
                        f[i] = float.Parse(xyz[i].Trim(), CultureInfo.InvariantCulture);
                    position = new Vector3(f[0], f[1], f[2]);
                    line = line.Substring(0, at).Trim();
                }
                int colon = line.IndexOf(':');
                string nodePath = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                GameObject node = nodePath == "." ? root : Node(root, nodePath);
                node.activeSelfFlag = !inactive;
                if (position.HasValue)
                    node.transform.localPosition = position.Value;
                string[] names = colon < 0 ? new string[0] : line.Substring(colon + 1).Split(',');
                foreach (string raw in names)
                {
                    string typeName = raw.Trim();
                    if (typeName.Length == 0)
                        continue;
                    Type type = ComponentType(typeName);
                    if (type == null)
                        Debug.LogError(source + ".prefab.txt:" + (n + 1) + ": no component type named " + typeName);
                    else if (!typeof(Transform).IsAssignableFrom(type))
                        node.AddComponent(type);
                }
            }
            return root;
        }

        private static GameObject Node(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next is null)
                {
                    next = new GameObject(part, true).transform;
                    next.SetParent(t);
                }
                t = next;
            }
            return t.gameObject;
        }

        // By simple or full name among the loaded assemblies; a type of the global namespace wins a tie.
        private static Type ComponentType(string name)
        {
            if (componentTypes.TryGetValue(name, out Type found))
                return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t != null && !t.IsAbstract && t.IsSubclassOf(typeof(Component)) && (t.Name == name || t.FullName == name)
                        && (found == null || (found.Namespace != null && t.Namespace == null)))
                    {
                        found = t;
                    }
                }
            }
            if (found != null)
                componentTypes[name] = found;
            return found;
        }
    }
}
