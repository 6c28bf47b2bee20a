// Stand-in for Unity's prefab assets: builds a template GameObject tree from a plain prefab text file (objects by indentation, components and their field values).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// The format, one object a line, two spaces of indentation a level, one root:
    /// <code>
    /// Name
    ///   Child: Comp1, Comp2 {field: value, other: value}
    ///     Grandchild: GameObject {activeSelf: false}
    /// </code>
    /// Components are types deriving from Component, by simple name (UnityEngine's first, then any loaded assembly's) or full name.
    /// "Transform" and "GameObject" name the object's own transform and the object itself (activeSelf, tag, layer).
    /// A value: a path from the root ("Panel/Label"; "." is the root) for a field of type GameObject, Transform or another
    /// component (the component of that type on that object), else another prefab's Resources path, several separated
    /// by '|' for an array or List;
    /// a Resources path for an asset field (Material, AudioClip, ...); otherwise a literal: number, true/false, "quoted string"
    /// (a plain word is taken as a string too), enum member, Color "r,g,b[,a]", Vector2/Vector3 "x,y[,z]", null.
    /// Blank lines and lines starting with '#' are skipped.
    /// </summary>
    internal static class PrefabReader
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static GameObject Read(string text, string file)
        {
            GameObject root = null;
            List<GameObject> levels = new List<GameObject>();
            List<(object target, string member, string value, int line)> assignments = new List<(object target, string member, string value, int line)>();
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                int lineNo = i + 1;
                string line = lines[i].TrimEnd('\r');
                string content = line.Trim();
                if (content.Length == 0 || content[0] == '#') continue;
                int spaces = 0;
                while (spaces < line.Length && line[spaces] == ' ') spaces++;
                if (line[spaces] == '\t' || spaces % 2 != 0) throw Error(file, lineNo, "indent with two spaces a level");
                int level = spaces / 2;

                string objectName = content, components = "";
                int colon = content.IndexOf(':');
                if (colon >= 0)
                {
                    objectName = content.Substring(0, colon).Trim();
                    components = content.Substring(colon + 1).Trim();
                }

                GameObject go = new GameObject(objectName, false);
                if (level == 0)
                {
                    if ((object)root != null) throw Error(file, lineNo, "a prefab has one root");
                    root = go;
                }
                else
                {
                    if (level > levels.Count) throw Error(file, lineNo, "indented deeper than one level under its parent");
                    Transform parent = levels[level - 1].transform;
                    go.transform._parent = parent;
                    parent._children.Add(go.transform);
                }
                if (levels.Count > level) levels.RemoveRange(level, levels.Count - level);
                levels.Add(go);

                foreach (string item in Split(components, ','))
                {
                    string entry = item.Trim();
                    if (entry.Length == 0) continue;
                    string typeName = entry, body = null;
                    int brace = entry.IndexOf('{');
                    if (brace >= 0)
                    {
                        if (!entry.EndsWith("}")) throw Error(file, lineNo, "'{' without '}' in " + entry);
                        typeName = entry.Substring(0, brace).Trim();
                        body = entry.Substring(brace + 1, entry.Length - brace - 2);
                    }
                    object target;
                    if (typeName == "GameObject") target = go;
                    else if (typeName == "Transform") target = go.transform;
                    else
                    {
                        Type type = FindComponentType(typeName);
                        if (type == null) throw Error(file, lineNo, "no component type named " + typeName);
                        target = go.AddComponent(type);
                        if (target == null) throw Error(file, lineNo, "could not add " + typeName);
                    }
                    if (body == null) continue;
                    foreach (string pair in SplitAssignments(body))
                    {
                        int c = pair.IndexOf(':');
                        if (c < 0) throw Error(file, lineNo, "expected 'field: value' in " + pair);
                        assignments.Add((target, pair.Substring(0, c).Trim(), pair.Substring(c + 1).Trim(), lineNo));
                    }
                }
            }
            if ((object)root == null) throw Error(file, 0, "no object in the file");
            foreach (var a in assignments)
            {
                try
                {
                    Assign(root, a.target, a.member, a.value);
                }
                catch (Exception e) when (!(e is FormatException && e.Message.StartsWith("Prefab ")))
                {
                    throw Error(file, a.line, a.member + ": " + e.Message);
                }
            }
            return root;
        }

        static FormatException Error(string file, int line, string message)
        {
            return new FormatException("Prefab " + file + " line " + line + ": " + message);
        }

        #region Splitting
        /// <summary>Splits on the separator outside quotes and braces.</summary>
        static List<string> Split(string s, char separator)
        {
            List<string> parts = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    if (c == '\\') i++;
                    else if (c == '"') quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == '{') depth++;
                else if (c == '}') depth--;
                else if (c == separator && depth == 0)
                {
                    parts.Add(s.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(s.Substring(start));
            return parts;
        }

        /// <summary>Splits "a: 1, color: 1,0,0,1, b: x" into its assignments: a comma starts a new one only before "name:".</summary>
        static List<string> SplitAssignments(string body)
        {
            List<string> result = new List<string>();
            foreach (string part in Split(body, ','))
            {
                if (result.Count > 0 && !StartsWithMemberName(part)) result[result.Count - 1] += "," + part;
                else if (part.Trim().Length > 0 || result.Count > 0) result.Add(part);
            }
            return result;
        }

        static bool StartsWithMemberName(string s)
        {
            int i = 0;
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            int start = i;
            while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
            if (i == start || char.IsDigit(s[start])) return false;
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
            return i < s.Length && s[i] == ':';
        }
        #endregion

        #region Types
        static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        /// <summary>A component type by simple or full name: UnityEngine's first, then those of any loaded assembly.</summary>
        internal static Type FindComponentType(string name)
        {
            Type found;
            lock (_types)
            {
                if (_types.TryGetValue(name, out found)) return found;
            }
            found = Search(typeof(Object).Assembly, name, true);
            if (found == null)
            {
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (asm.IsDynamic) continue;
                    found = Search(asm, name, false);
                    if (found != null) break;
                }
            }
            if (found != null)
            {
                lock (_types) { _types[name] = found; }
            }
            return found;
        }

        static Type Search(Assembly asm, string name, bool unityEngineOnly)
        {
            Type[] types;
            try { types = asm.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types; }
            foreach (Type t in types)
            {
                if (t == null || t.IsGenericTypeDefinition || !typeof(Component).IsAssignableFrom(t)) continue;
                if (unityEngineOnly && t.Namespace != "UnityEngine") continue;
                if (t.Name == name || t.FullName == name) return t;
            }
            return null;
        }
        #endregion

        #region Values
        static void Assign(GameObject root, object target, string member, string value)
        {
            GameObject go = target as GameObject;
            if ((object)go != null)
            {
                switch (member)
                {
                    case "activeSelf":
                    case "active": go._activeSelf = bool.Parse(value); return;
                    case "tag": go.tag = Unquote(value); return;
                    case "layer":
                        int layer;
                        go.layer = int.TryParse(value, out layer) ? layer : LayerMask.NameToLayer(Unquote(value));
                        return;
                    default: throw new FormatException("a GameObject takes activeSelf, tag or layer");
                }
            }
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(member, Members);
                if (f != null && !f.IsStatic)
                {
                    f.SetValue(target, Convert(root, value, f.FieldType));
                    return;
                }
                PropertyInfo p = t.GetProperty(member, Members);
                if (p != null && p.GetIndexParameters().Length == 0 && p.GetSetMethod(true) != null)
                {
                    p.SetValue(target, Convert(root, value, p.PropertyType));
                    return;
                }
            }
            throw new FormatException(target.GetType().Name + " has no field or settable property named " + member);
        }

        static object Convert(GameObject root, string text, Type type)
        {
            text = text.Trim();
            Type element = type.IsArray ? type.GetElementType()
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                List<object> items = new List<object>();
                if (text.Length > 0)
                    foreach (string part in Split(text, '|')) items.Add(Convert(root, part, element));
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in items) list.Add(item);
                return list;
            }
            if (text == "null" && !type.IsValueType) return null;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                Transform t = ResolvePath(root, Unquote(text));
                if (t == null)
                {
                    // Not in this tree: another prefab by its Resources path.
                    Object other = Resources.Load(Unquote(text), type);
                    if (other != null) return other;
                    throw new FormatException("no object at the path " + text);
                }
                if (type == typeof(GameObject)) return t.gameObject;
                Component c = t.gameObject.GetComponent(type);
                if (c == null) throw new FormatException(text + " has no " + type.Name);
                return c;
            }
            if (typeof(Object).IsAssignableFrom(type)) return Resources.Load(Unquote(text), type);
            if (type == typeof(string)) return Unquote(text);
            if (type == typeof(bool)) return bool.Parse(text);
            if (type.IsEnum)
            {
                string member = text.Substring(text.LastIndexOf('.') + 1);
                return Enum.Parse(type, member, true);
            }
            if (type == typeof(Color))
            {
                float[] f = Floats(text, 3, 4);
                return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1f);
            }
            if (type == typeof(Vector2))
            {
                float[] f = Floats(text, 2, 2);
                return new Vector2(f[0], f[1]);
            }
            if (type == typeof(Vector3))
            {
                float[] f = Floats(text, 2, 3);
                return new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 0f);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                string number = text.TrimEnd('f', 'F');
                return System.Convert.ChangeType(double.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            }
            throw new FormatException("cannot read a value of type " + type.Name + " from " + text);
        }

        /// <summary>An object by a path of names from the root; "." (or the root's own name) is the root.</summary>
        static Transform ResolvePath(GameObject root, string path)
        {
            path = path.Trim().Trim('/');
            if (path == "." || path.Length == 0 || path == root.name) return root.transform;
            Transform t = root.transform.Find(path);
            if (t == null && path.StartsWith(root.name + "/", StringComparison.Ordinal))
                t = root.transform.Find(path.Substring(root.name.Length + 1));
            return t;
        }

        static float[] Floats(string text, int min, int max)
        {
            string[] parts = text.Split(',');
            if (parts.Length < min || parts.Length > max) throw new FormatException("expected " + min + " to " + max + " numbers in " + text);
            float[] result = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                result[i] = float.Parse(parts[i].Trim().TrimEnd('f', 'F'), NumberStyles.Float, CultureInfo.InvariantCulture);
            return result;
        }

        static string Unquote(string text)
        {
            text = text.Trim();
            if (text.Length < 2 || text[0] != '"' || text[text.Length - 1] != '"') return text;
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i < text.Length - 1; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length - 1)
                {
                    char n = text[++i];
                    sb.Append(n == 'n' ? '\n' : n == 't' ? '\t' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }
        #endregion
    }
}
