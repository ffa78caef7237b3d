// Stands in for the Unity player: starts the engine stand-in with the scene object holding GameRoot and
// runs text commands (frames, seconds, click, mouse, call, show, prefs, quit) from a script or stdin.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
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
            while (!Application.QuitRequested && (line = input.ReadLine()) != null)
            {
                if (echo && line.Trim().Length > 0)
                {
                    Console.Out.WriteLine("> " + line.Trim());
                }
                if (!Player.Execute(line, Console.Out))
                {
                    break;
                }
            }
            PlayerLoop.Quit();
            return 0;
        }
    }

    public static class Player
    {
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
            Application.persistentDataPath = path;
            var root = new GameObject("GameRoot");
            Type type = FindType("GameRoot");
            if (type == null || !typeof(Component).IsAssignableFrom(type))
            {
                Console.Out.WriteLine("No GameRoot component type found");
            }
            else
            {
                root.AddComponent(type);
            }
            return root;
        }

        // Runs one command and returns what it printed.
        public static string Run(string command)
        {
            var output = new StringWriter();
            Execute(command, output);
            return output.ToString();
        }

        // Runs one command line, writing its output; false when the line is "quit".
        public static bool Execute(string line, TextWriter output)
        {
            string text = line.Trim();
            if (text.Length == 0 || text.StartsWith("#"))
            {
                return true;
            }
            int space = text.IndexOf(' ');
            string verb = space < 0 ? text : text.Substring(0, space);
            string rest = space < 0 ? "" : text.Substring(space + 1).Trim();
            try
            {
                switch (verb)
                {
                    case "quit":
                        return false;
                    case "frames":
                        Frames(int.Parse(rest, Inv));
                        break;
                    case "seconds":
                        Frames((int)Math.Round(double.Parse(rest, Inv) / FrameTime));
                        break;
                    case "click":
                        Click(rest, output);
                        break;
                    case "mouse":
                        Mouse(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                        break;
                    case "call":
                        Call(rest, output);
                        break;
                    case "show":
                        Show(rest, output);
                        break;
                    case "prefs":
                        foreach (KeyValuePair<string, string> e in PlayerPrefs.Entries)
                        {
                            output.WriteLine(e.Key + " = " + e.Value);
                        }
                        break;
                    default:
                        output.WriteLine("Unknown command: " + text);
                        break;
                }
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                output.WriteLine("Command failed: " + text + ": " + e.GetType().Name + ": " + e.Message);
            }
            return true;
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                PlayerLoop.Frame(FrameTime);
            }
        }

        // A root name, then the child path below it; a root "X(Clone)" also answers to "X".
        public static GameObject FindPath(string path)
        {
            string[] parts = path.Trim().Trim('/').Split('/', 2);
            List<GameObject> roots = PlayerLoop.Roots;
            GameObject root = roots.FirstOrDefault(r => r.name == parts[0]) ?? roots.FirstOrDefault(r => r.name == parts[0] + "(Clone)");
            if (root == null || parts.Length == 1)
            {
                return root;
            }
            Transform t = root.transform.Find(parts[1]);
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
            {
                output.WriteLine("click: " + why);
                return;
            }
            button.onClick.Invoke();
        }

        private static void Mouse(string[] words)
        {
            float x = float.Parse(words[1], Inv);
            float y = float.Parse(words[2], Inv);
            switch (words[0])
            {
                case "down":
                    Input.SetMouseDown(x, y);
                    break;
                case "drag":
                    Input.SetMouseDrag(x, y);
                    break;
                case "up":
                    Input.SetMouseUp(x, y);
                    break;
                default:
                    throw new ArgumentException("mouse down|drag|up X Y");
            }
        }

        private static void Show(string path, TextWriter output)
        {
            GameObject go = path.Length == 0 ? null : FindPath(path);
            if (path.Length == 0)
            {
                PlayerLoop.Roots.ForEach(r => output.WriteLine(Describe(r)));
            }
            else if (go == null)
            {
                output.WriteLine("show: no object at " + path);
            }
            else
            {
                ShowTree(go.transform, 0, output);
            }
        }

        private static void ShowTree(Transform t, int depth, TextWriter output)
        {
            output.WriteLine(new string(' ', depth * 2) + Describe(t.gameObject));
            foreach (Transform child in t)
            {
                ShowTree(child, depth + 1, output);
            }
        }

        private static string Describe(GameObject go)
        {
            var sb = new StringBuilder(go.name);
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            Selectable selectable = go.GetComponent<Selectable>();
            sb.Append(go.activeSelf ? "" : " (inactive)");
            sb.Append(text == null ? "" : " \"" + (text.text ?? "").Replace("\n", "\\n") + "\"");
            sb.Append(image == null ? "" : " fill=" + Format(image.fillAmount));
            sb.Append(selectable != null && !selectable.interactable ? " interactable=false" : "");
            sb.Append(go.transform.localPosition == Vector3.zero ? "" : " @ " + Format(go.transform.localPosition));
            return sb.ToString();
        }

        // "Type.Member args" or "Type.Instance.Member args": static first, then instance members.
        private static void Call(string text, TextWriter output)
        {
            List<string> words = Tokenize(text);
            string[] parts = words[0].Split('.');
            Type type = null;
            int used = parts.Length - 1;
            for (; used >= 1 && (type = FindType(string.Join(".", parts, 0, used))) == null; used--)
            {
            }
            if (type == null)
            {
                throw new ArgumentException("no type in " + words[0]);
            }
            object current = null;
            List<string> args = words.Skip(1).ToList();
            for (int i = used; i < parts.Length; i++)
            {
                string name = parts[i];
                bool last = i == parts.Length - 1;
                BindingFlags flags = BindingFlags.Public | (current == null ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
                List<MethodInfo> methods = type.GetMethods(flags).Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToList();
                PropertyInfo property = type.GetProperties(flags).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
                FieldInfo field = type.GetField(name, flags);
                object value;
                if (methods.Count > 0 && (last || (property == null && field == null)))
                {
                    MethodInfo method = null;
                    value = Invoke(methods, current, last ? args : new List<string>(), out method);
                    if (last)
                    {
                        Print(method.ReturnType == typeof(void) ? "ok" : value, output);
                        return;
                    }
                }
                else if (property != null || field != null)
                {
                    value = property != null ? property.GetValue(current) : field.GetValue(current);
                    if (last)
                    {
                        Print(value, output);
                        return;
                    }
                }
                else
                {
                    throw new MissingMemberException(type.Name + " has no public " + (current == null ? "static " : "") + "member " + name);
                }
                if (value == null || (value is UnityEngine.Object o && o == null))
                {
                    throw new NullReferenceException(string.Join(".", parts, 0, i + 1) + " is null");
                }
                current = value;
                type = value.GetType();
            }
        }

        // The first overload whose parameters take the arguments; fewest parameters and no params first.
        private static object Invoke(List<MethodInfo> methods, object target, List<string> args, out MethodInfo chosen)
        {
            Exception error = null;
            foreach (MethodInfo m in methods.OrderBy(m => IsParams(m.GetParameters()) ? 1 : 0).ThenBy(m => m.GetParameters().Length))
            {
                ParameterInfo[] ps = m.GetParameters();
                int required = ps.Count(p => !p.HasDefaultValue && !p.IsDefined(typeof(ParamArrayAttribute)));
                if (args.Count < required || (args.Count > ps.Length && !IsParams(ps)))
                {
                    continue;
                }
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
                            {
                                array.SetValue(Parse(args[i + k], element), k);
                            }
                            values[i] = array;
                        }
                        else
                        {
                            values[i] = i < args.Count ? Parse(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
                        }
                    }
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
                {
                    error = e;
                    continue;
                }
                chosen = m;
                return m.Invoke(target, values);
            }
            throw error ?? new ArgumentException("no overload of " + methods[0].Name + " takes " + args.Count + " arguments");
        }

        private static bool IsParams(ParameterInfo[] ps) => ps.Length > 0 && ps[ps.Length - 1].IsDefined(typeof(ParamArrayAttribute));

        private static object Parse(string s, Type type)
        {
            bool quoted = s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"';
            if (s == "null" && !type.IsValueType)
            {
                return null;
            }
            if (type == typeof(object))
            {
                return ParseLoose(s);
            }
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return Callback(s, type);
            }
            if (!quoted && StaticValue(s, out object named) && named != null)
            {
                return type.IsInstanceOfType(named) ? named : Convert.ChangeType(named, type, Inv);
            }
            if (type == typeof(string))
            {
                return quoted ? s.Substring(1, s.Length - 2) : s;
            }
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
            {
                return Convert.ChangeType(s, type, Inv);
            }
            throw new ArgumentException("cannot read '" + s + "' as " + type.Name);
        }

        // For object and params object[] parameters: each argument by its own form.
        private static object ParseLoose(string s)
        {
            if (s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"')
            {
                return s.Substring(1, s.Length - 2);
            }
            if (int.TryParse(s, NumberStyles.Integer, Inv, out int i))
            {
                return i;
            }
            if (long.TryParse(s, NumberStyles.Integer, Inv, out long l))
            {
                return l;
            }
            if (s.Contains('.') && double.TryParse(s, NumberStyles.Float, Inv, out double d))
            {
                return d;
            }
            if (s == "true" || s == "false")
            {
                return s == "true";
            }
            Vector3? v = ParseVector(s);
            if (v.HasValue)
            {
                return s.Count(c => c == ',') == 1 ? (object)(Vector2)v.Value : v.Value;
            }
            return StaticValue(s, out object named) ? named : s;
        }

        private static Vector3? ParseVector(string s)
        {
            if (!s.StartsWith("(") || !s.EndsWith(")"))
            {
                return null;
            }
            float[] f = s.Substring(1, s.Length - 2).Split(',').Select(p => float.Parse(p.Trim(), Inv)).ToArray();
            return f.Length == 2 ? new Vector3(f[0], f[1]) : f.Length == 3 ? new Vector3(f[0], f[1], f[2]) : (Vector3?)null;
        }

        // "Type.Member": an enum member or a public static field or property.
        private static bool StaticValue(string s, out object value)
        {
            value = null;
            int dot = s.LastIndexOf('.');
            if (dot <= 0 || !(char.IsLetter(s[0]) || s[0] == '_') || s.Contains(' '))
            {
                return false;
            }
            Type type = FindType(s.Substring(0, dot));
            string name = s.Substring(dot + 1);
            BindingFlags flags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
            FieldInfo field = type?.GetField(name, flags);
            PropertyInfo property = field == null ? type?.GetProperty(name, flags) : null;
            value = field != null ? field.GetValue(null) : property?.GetValue(null);
            return field != null || property != null;
        }

        // A delegate argument: the callback prints "label(args)" on standard output when the game calls it.
        private static Delegate Callback(string label, Type delegateType)
        {
            MethodInfo invoke = delegateType.GetMethod("Invoke");
            ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            MethodInfo print = typeof(Player).GetMethod(nameof(PrintCallback), BindingFlags.NonPublic | BindingFlags.Static);
            Expression body = Expression.Call(print, Expression.Constant(label),
                Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
            if (invoke.ReturnType != typeof(void))
            {
                body = Expression.Block(body, Expression.Default(invoke.ReturnType));
            }
            return Expression.Lambda(delegateType, body, ps).Compile();
        }

        private static void PrintCallback(string label, object[] args)
        {
            Console.Out.WriteLine(label + "(" + string.Join(", ", args.Select(Format)) + ")");
        }

        private static void Print(object value, TextWriter output)
        {
            if (value == null || value is string || value is IFormattable || value.GetType().IsPrimitive
                || value is Vector2 || value is Vector3 || value is Quaternion || (value is UnityEngine.Object o && o == null))
            {
                output.WriteLine(Format(value));
            }
            else if (value is IDictionary dictionary)
            {
                foreach (DictionaryEntry e in dictionary)
                {
                    output.WriteLine(Format(e.Key) + ": " + Format(e.Value));
                }
            }
            else if (value is IEnumerable items)
            {
                foreach (object item in items)
                {
                    output.WriteLine(Format(item));
                }
            }
            else
            {
                foreach (MemberInfo m in value.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
                {
                    Type owner = m.DeclaringType;
                    if (owner == typeof(Component) || owner == typeof(Behaviour) || owner == typeof(MonoBehaviour)
                        || !(m is FieldInfo || (m is PropertyInfo p && p.GetIndexParameters().Length == 0)))
                    {
                        continue;
                    }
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

        // One value on one line; nested collections show their type name.
        private static string Format(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case UnityEngine.Object o when o == null:
                    return "null";
                case bool b:
                    return b ? "true" : "false";
                case Vector3 v:
                    return "(" + Format(v.x) + "," + Format(v.y) + "," + Format(v.z) + ")";
                case Vector2 v:
                    return "(" + Format(v.x) + "," + Format(v.y) + ")";
                case IFormattable f:
                    return f.ToString(null, Inv);
                case string _:
                case UnityEngine.Object _:
                    return value.ToString();
                case IDictionary d:
                    return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => Format(k) + ": " + Short(d[k]))) + "}";
                case IEnumerable e:
                    return "[" + string.Join(", ", e.Cast<object>().Select(Short)) + "]";
                default:
                    return value.ToString();
            }
        }

        private static string Short(object value) => value is IEnumerable && !(value is string) ? value.GetType().Name : Format(value);

        private static List<string> Tokenize(string text)
        {
            var words = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                if (text[i] == ' ')
                {
                    i++;
                    continue;
                }
                char close = text[i] == '"' ? '"' : text[i] == '(' ? ')' : ' ';
                int end = text.IndexOf(close, i + 1);
                end = end < 0 ? text.Length : close == ' ' ? end : end + 1;
                words.Add(text.Substring(i, end - i));
                i = end;
            }
            return words;
        }

        // By full name (nested types with '.') or simple name; the LorraVia assembly first, then the
        // program, then the engine stand-in, then the rest; a global-namespace type wins a tie.
        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type cached))
            {
                return cached;
            }
            var assemblies = new List<Assembly>();
            try
            {
                assemblies.Add(Assembly.Load("LorraVia"));
            }
            catch (Exception)
            {
            }
            assemblies.Add(Assembly.GetEntryAssembly());
            assemblies.Add(typeof(GameObject).Assembly);
            assemblies.AddRange(AppDomain.CurrentDomain.GetAssemblies());
            List<Type[]> groups = assemblies.Where(a => a != null).Distinct().Select(a => TypesOf(a).ToArray()).ToList();
            Type found = groups.SelectMany(g => g).FirstOrDefault(t => t.FullName.Replace('+', '.') == name)
                ?? groups.Select(g => g.Where(t => t.Name == name).OrderBy(t => t.Namespace == null ? 0 : 1).FirstOrDefault())
                    .FirstOrDefault(t => t != null);
            if (found != null)
            {
                types[name] = found;
            }
            return found;
        }

        private static IEnumerable<Type> TypesOf(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
