// Stands in for the Unity player: starts the engine stand-in with the scene object holding GameRoot and
// runs text commands (frames, seconds, click, mouse, call, show, prefs) from a script or stdin.
namespace UnityPlayer
{
    // Imports inside the namespace, so that the game's global-namespace types cannot shadow them.
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using UnityEngine;
    using UnityEngine.UI;

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length > 0 && !File.Exists(args[0]))
            {
                Console.Out.WriteLine("No script file " + args[0]);
                return 1;
            }
            Player.Boot(null);
            TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
            bool echo = args.Length > 0 || Console.IsInputRedirected;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (echo && line.Trim().Length > 0)
                    Console.Out.WriteLine("> " + line.Trim());
                Player.Execute(line, Console.Out);
            }
            PlayerLoop.Quit();
            return 0;
        }
    }

    public static class Player
    {
        /// <summary>
        /// Each frame gets this fixed step of 1/60 second, whatever the wall-clock time, unlike the
        /// Unity player, whose frame time follows how long each frame really took; "seconds 0.5"
        /// therefore runs exactly 30 frames.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // Sets the data folder (the argument, else LORRAVIA_DATA, else ./PlayerData) and creates the
        // scene object "GameRoot" holding the GameRoot component.
        public static GameObject Boot(string dataPath)
        {
            string path = dataPath ?? Environment.GetEnvironmentVariable("LORRAVIA_DATA");
            path = string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "PlayerData") : path;
            Directory.CreateDirectory(path);
            // Unity makes persistentDataPath read-only and picks it per platform, while here it is
            // set to the chosen folder before the GameRoot component is added.
            Application.persistentDataPath = path;
            var root = new GameObject("GameRoot");
            Type type = FindType("GameRoot");
            if (type == null || !typeof(Component).IsAssignableFrom(type))
                Console.Out.WriteLine("No GameRoot component type found");
            else
                root.AddComponent(type);
            return root;
        }

        // Runs one command and returns what it printed.
        public static string Run(string command)
        {
            var output = new StringWriter();
            Execute(command, output);
            return output.ToString();
        }

        // Runs one command line, writing its output.
        public static void Execute(string line, TextWriter output)
        {
            string text = line.Trim();
            if (text.Length == 0 || text.StartsWith("#"))
                return;
            string[] verb = text.Split(' ', 2);
            string rest = verb.Length > 1 ? verb[1].Trim() : "";
            try
            {
                switch (verb[0])
                {
                    case "frames": Frames(int.Parse(rest, Inv)); break;
                    case "seconds": Frames((int)Math.Round(double.Parse(rest, Inv) / FrameTime)); break;
                    case "click": Click(rest, output); break;
                    case "mouse": Mouse(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries)); break;
                    case "call": Call(rest, output); break;
                    case "show": Show(rest, output); break;
                    case "prefs": PlayerPrefs.Entries.ForEach(e => output.WriteLine(e.Key + " = " + e.Value.Replace("\n", "\\n"))); break;
                    default: output.WriteLine("Unknown command: " + text); break;
                }
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                output.WriteLine("Command failed: " + text + ": " + e.GetType().Name + ": " + e.Message);
            }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                PlayerLoop.Frame(FrameTime);
        }

        // A root name, then the child path below it; a root "X(Clone)" also answers to "X".
        public static GameObject FindPath(string path)
        {
            string[] parts = path.Trim().Trim('/').Split('/', 2);
            List<GameObject> roots = PlayerLoop.Roots;
            GameObject root = roots.FirstOrDefault(r => r.name == parts[0]) ?? roots.FirstOrDefault(r => r.name == parts[0] + "(Clone)");
            Transform t = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
            return t == null ? null : t.gameObject;
        }

        private static void Click(string path, TextWriter output)
        {
            GameObject go = FindPath(path);
            Button button = go == null ? null : go.GetComponent<Button>();
            string why = go == null ? "no object at " + path
                : button == null ? path + " has no Button"
                : !go.activeInHierarchy ? path + " is not active"
                : !button.enabled ? "the Button at " + path + " is disabled"
                : !button.interactable ? "the Button at " + path + " is not interactable" : null;
            if (why != null)
                output.WriteLine("click: " + why);
            else
                button.onClick.Invoke();
        }

        private static void Mouse(string[] words)
        {
            float x = float.Parse(words[1], Inv);
            float y = float.Parse(words[2], Inv);
            if (words[0] == "down")
                Input.SetMouseDown(x, y);
            else if (words[0] == "drag")
                Input.SetMouseDrag(x, y);
            else if (words[0] == "up")
                Input.SetMouseUp(x, y);
            else
                throw new ArgumentException("mouse down|drag|up X Y");
        }

        // The subtree at PATH, two spaces a level.
        private static void Show(string path, TextWriter output)
        {
            GameObject go = FindPath(path);
            if (go == null)
                output.WriteLine("show: no object at " + path);
            else
                ShowTree(go.transform, "", output);
        }

        private static void ShowTree(Transform t, string indent, TextWriter output)
        {
            output.WriteLine(indent + Describe(t.gameObject));
            foreach (Transform child in t)
                ShowTree(child, indent + "  ", output);
        }

        private static string Describe(GameObject go)
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Selectable selectable = go.GetComponent<Selectable>();
            return new StringBuilder(go.name)
                .Append(go.activeSelf ? "" : " (inactive)")
                .Append(text == null ? "" : " \"" + (text.text ?? "").Replace("\n", "\\n") + "\"")
                .Append(image == null ? "" : " fill=" + Format(image.fillAmount))
                .Append(selectable != null && !selectable.interactable ? " interactable=false" : "")
                .Append(go.transform.localPosition == Vector3.zero ? "" : " @ " + Format(go.transform.localPosition)).ToString();
        }

        // "Type.Member args" or "Type.Instance.Member args": a public static member, then instance members.
        private static void Call(string text, TextWriter output)
        {
            List<string> words = Tokenize(text);
            string[] parts = words[0].Split('.');
            int used = parts.Length - 1;
            Type type = null;
            while (used >= 1 && (type = FindType(string.Join(".", parts, 0, used))) == null)
                used--;
            if (type == null)
                throw new ArgumentException("no type in " + words[0]);
            object current = null;
            for (int i = used; i < parts.Length; i++)
            {
                string name = parts[i];
                bool last = i == parts.Length - 1;
                BindingFlags flags = BindingFlags.Public | (current == null ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
                List<MethodInfo> methods = type.GetMethods(flags).Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToList();
                PropertyInfo property = type.GetProperties(flags).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
                FieldInfo field = type.GetField(name, flags);
                object value;
                if (methods.Count > 0 && type.FullName + "." + name == "LorraVia.AdManager.RemoveAds")
                {
                    output.WriteLine("call: refused, ads are removed by a paid purchase alone");
                    return;
                }
                if (methods.Count > 0 && (last || (property == null && field == null)))
                {
                    value = Invoke(methods, current, last ? words.Skip(1).ToList() : new List<string>(), out bool isVoid);
                    value = isVoid && last ? "ok" : value;
                }
                else if (property != null || field != null)
                    value = property != null ? property.GetValue(current) : field.GetValue(current);
                else
                    throw new MissingMemberException(type.Name + " has no public " + (current == null ? "static " : "") + "member " + name);
                if (last)
                    Print(value, output);
                else if (value == null || (value is UnityEngine.Object o && o == null))
                    throw new NullReferenceException(string.Join(".", parts, 0, i + 1) + " is null");
                current = value;
                type = value?.GetType();
            }
        }

        // The first overload whose parameters take the arguments; fewest parameters and no params first.
        private static object Invoke(List<MethodInfo> methods, object target, List<string> args, out bool isVoid)
        {
            Exception error = null;
            foreach (MethodInfo m in methods.OrderBy(m => IsParams(m.GetParameters()) ? 1 : 0).ThenBy(m => m.GetParameters().Length))
            {
                ParameterInfo[] ps = m.GetParameters();
                int required = ps.Count(p => !p.HasDefaultValue) - (IsParams(ps) ? 1 : 0);
                if (args.Count < required || (args.Count > ps.Length && !IsParams(ps)))
                    continue;
                var values = new object[ps.Length];
                try
                {
                    for (int i = 0; i < ps.Length; i++)
                    {
                        if (i == ps.Length - 1 && IsParams(ps))
                        {
                            Type element = ps[i].ParameterType.GetElementType();
                            Array array = Array.CreateInstance(element, Math.Max(0, args.Count - i));
                            for (int k = 0; k < array.Length; k++)
                                array.SetValue(Parse(args[i + k], element), k);
                            values[i] = array;
                        }
                        else
                            values[i] = i < args.Count ? Parse(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
                    }
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
                {
                    error = e;
                    continue;
                }
                isVoid = m.ReturnType == typeof(void);
                return m.Invoke(target, values);
            }
            throw error ?? new ArgumentException("no overload of " + methods[0].Name + " takes " + args.Count + " arguments");
        }

        private static bool IsParams(ParameterInfo[] ps) => ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute));

        private static bool IsQuoted(string s) => s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"';

        private static object Parse(string s, Type type)
        {
            if (s == "null" && !type.IsValueType)
                return null;
            if (type == typeof(object))
                return ParseLoose(s);
            if (!IsQuoted(s) && StaticValue(s, out object named) && named != null)
                return type.IsInstanceOfType(named) ? named : Convert.ChangeType(named, type, Inv);
            if (type == typeof(string))
                return IsQuoted(s) ? s.Substring(1, s.Length - 2) : s;
            if (type.IsEnum)
            {
                string member = s.Substring(s.LastIndexOf('.') + 1);
                return int.TryParse(member, out int n) ? Enum.ToObject(type, n) : Enum.Parse(type, member);
            }
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                Vector3 v = ParseVector(s) ?? throw new FormatException("not a vector: " + s);
                return type == typeof(Vector3) ? (object)v : (Vector2)v;
            }
            if (type == typeof(bool) || type.IsPrimitive || type == typeof(decimal))
                return Convert.ChangeType(s, type, Inv);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = FindPath(s) ?? throw new ArgumentException("no object at " + s);
                return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
            }
            throw new ArgumentException("cannot read '" + s + "' as " + type.Name);
        }

        // For object and params object[] parameters: each argument by its own form.
        private static object ParseLoose(string s)
        {
            Vector3? v = ParseVector(s);
            return IsQuoted(s) ? s.Substring(1, s.Length - 2)
                : s == "null" ? null
                : int.TryParse(s, NumberStyles.Integer, Inv, out int i) ? i
                : long.TryParse(s, NumberStyles.Integer, Inv, out long l) ? l
                : s.Contains('.') && double.TryParse(s, NumberStyles.Float, Inv, out double d) ? d
                : s == "true" || s == "false" ? s == "true"
                : v.HasValue ? (s.Count(c => c == ',') == 1 ? (object)(Vector2)v.Value : v.Value)
                : StaticValue(s, out object named) ? named : (object)s;
        }

        private static Vector3? ParseVector(string s)
        {
            if (!s.StartsWith("(") || !s.EndsWith(")"))
                return null;
            float[] f = s.Substring(1, s.Length - 2).Split(',').Select(p => float.Parse(p.Trim(), Inv)).ToArray();
            return f.Length == 2 ? new Vector3(f[0], f[1]) : f.Length == 3 ? new Vector3(f[0], f[1], f[2]) : (Vector3?)null;
        }

        // "Type.Member": an enum member or a public static field or property.
        private static bool StaticValue(string s, out object value)
        {
            value = null;
            int dot = s.LastIndexOf('.');
            if (dot <= 0 || !(char.IsLetter(s[0]) || s[0] == '_') || s.Contains(' '))
                return false;
            Type type = FindType(s.Substring(0, dot));
            BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
            FieldInfo field = type?.GetField(s.Substring(dot + 1), flags);
            PropertyInfo property = field == null ? type?.GetProperty(s.Substring(dot + 1), flags) : null;
            value = field != null ? field.GetValue(null) : property?.GetValue(null);
            return field != null || property != null;
        }

        // A plain value on one line; a dictionary as "key: value" lines; a collection an item a line;
        // another object as its public fields and properties, one level deep.
        private static void Print(object value, TextWriter output)
        {
            if (value == null || value is string || value is IFormattable || value.GetType().IsPrimitive
                || value is Vector2 || value is Vector3 || value is Quaternion || (value is UnityEngine.Object o && o == null))
                output.WriteLine(Format(value));
            else if (value is GameObject || value is Component)
            {
                Transform t = value is GameObject go ? go.transform : ((Component)value).transform;
                string path = t.name;
                for (Transform p = t.parent; p != null; p = p.parent)
                    path = p.name + "/" + path;
                output.WriteLine(path);
            }
            else if (value is IDictionary dictionary)
            {
                foreach (DictionaryEntry e in dictionary)
                    output.WriteLine(Format(e.Key) + ": " + Format(e.Value));
            }
            else if (value is IEnumerable items)
            {
                foreach (object item in items)
                    output.WriteLine(Format(item));
            }
            else
            {
                foreach (MemberInfo m in value.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                {
                    Type owner = m.DeclaringType;
                    if (owner == typeof(Component) || owner == typeof(Behaviour) || owner == typeof(MonoBehaviour)
                        || !(m is FieldInfo || (m is PropertyInfo p && p.GetIndexParameters().Length == 0)))
                        continue;
                    string shown;
                    try
                    {
                        shown = Format(m is FieldInfo f ? f.GetValue(value) : ((PropertyInfo)m).GetValue(value));
                    }
                    catch (Exception e)
                    {
                        shown = "<" + (e.InnerException ?? e).GetType().Name + ">";
                    }
                    output.WriteLine(m.Name + ": " + shown);
                }
            }
        }

        // One value on one line; collections inside collections show their type name.
        private static string Format(object value)
        {
            switch (value)
            {
                case null: return "null";
                case UnityEngine.Object o when o == null: return "null";
                case bool b: return b ? "true" : "false";
                case Vector3 v: return "(" + Format(v.x) + "," + Format(v.y) + "," + Format(v.z) + ")";
                case Vector2 v: return "(" + Format(v.x) + "," + Format(v.y) + ")";
                case IFormattable f: return f.ToString(null, Inv);
                case string _: return (string)value;
                case UnityEngine.Object _: return value.ToString();
                case IDictionary d: return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => Format(k) + ": " + Short(d[k]))) + "}";
                case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(Short)) + "]";
                default: return value.ToString();
            }
        }

        private static string Short(object value) => value is IEnumerable && !(value is string) ? value.GetType().Name : Format(value);

        // Words split on spaces; "quoted text" and (x, y, z) stay one word.
        private static List<string> Tokenize(string text)
        {
            var words = new List<string>();
            for (int i = 0; i < text.Length;)
            {
                char close = text[i] == '"' ? '"' : text[i] == '(' ? ')' : ' ';
                int end = text.IndexOf(close, i + 1);
                end = end < 0 ? text.Length : close == ' ' ? end : end + 1;
                if (text[i] != ' ')
                    words.Add(text.Substring(i, end - i));
                i = text[i] == ' ' ? i + 1 : end;
            }
            return words;
        }

        // By full name (nested types with '.') or simple name; the LorraVia assembly first, then the
        // program, then the engine stand-in, then the rest; a global-namespace type wins a tie.
        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type cached))
                return cached;
            var assemblies = new List<Assembly> { Assembly.GetEntryAssembly(), typeof(GameObject).Assembly };
            try
            {
                assemblies.Insert(0, Assembly.Load("LorraVia"));
            }
            catch (Exception)
            {
            }
            assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            List<Type[]> groups = assemblies.Where(a => a != null).Distinct().Select(TypesOf).ToList();
            Type found = groups.SelectMany(g => g).FirstOrDefault(t => t.FullName?.Replace('+', '.') == name)
                ?? groups.Select(g => g.Where(t => t.Name == name).OrderBy(t => t.Namespace == null ? 0 : 1).FirstOrDefault())
                    .FirstOrDefault(t => t != null);
            if (found != null)
                types[name] = found;
            return found;
        }

        private static Type[] TypesOf(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null).ToArray();
            }
        }
    }
}
