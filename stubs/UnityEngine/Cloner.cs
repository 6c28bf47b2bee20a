// Stand-in for Unity's object copying behind Instantiate: copies a GameObject tree and its components' serialized fields, remapping references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable SYSLIB0050 // Unity's own notion of serialized: [NonSerialized] fields

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        const int MaxDepth = 10;

        internal static Object Clone(Object original)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if ((object)source == null) throw new ArgumentException("Only a GameObject can be instantiated here.");

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject copy = CopyTree(source, map, sources);
            foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
            copy.name = source.name + "(Clone)";
            Engine.AddToScene(copy);
            return copy;
        }

        /// <summary>The objects with their names, flags, local transform values and fresh components; fields are copied after.</summary>
        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Component> sources)
        {
            GameObject go = new GameObject(source.name, false);
            go._activeSelf = source._activeSelf;
            Transform from = source.transform, to = go.transform;
            to._localPosition = from._localPosition;
            to._localRotation = from._localRotation;
            to._localScale = from._localScale;
            map[source] = go;
            map[from] = to;
            foreach (Component c in source._components)
            {
                if (c is Transform || c._destroyed) continue;
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                made._gameObject = go;
                go._components.Add(made);
                map[c] = made;
                sources.Add(c);
            }
            foreach (Transform child in from._children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, sources);
                childCopy.transform._parent = to;
                to._children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>The serialized fields as Unity sees them: public ones and [SerializeField] private ones of the script's classes.</summary>
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    object value;
                    if (!IsSerialized(f) || !TryCopy(f.GetValue(from), f.FieldType, map, 0, out value)) continue;
                    f.SetValue(to, value);
                }
            }
        }

        static bool IsSerialized(FieldInfo f)
        {
            if (f.IsNotSerialized) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static object Remap(Object value, Dictionary<object, object> map)
        {
            object copy;
            return (object)value != null && map.TryGetValue(value, out copy) ? copy : value;
        }

        /// <summary>A copy of a value of a type Unity serializes; false for the types it does not (the copy keeps its own).</summary>
        static bool TryCopy(object value, Type type, Dictionary<object, object> map, int depth, out object result)
        {
            result = null;
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal))
            {
                result = value;
                return true;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                result = Remap((Object)value, map);
                return true;
            }
            if (type.IsValueType && type.Namespace == "UnityEngine")
            {
                result = value;
                return true;
            }
            if (depth >= MaxDepth) return false;
            if (type.IsArray && type.GetArrayRank() == 1)
            {
                Type element = type.GetElementType();
                if (value == null) return true;
                Array source = (Array)value;
                Array copy = Array.CreateInstance(element, source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object item;
                    if (!TryCopy(source.GetValue(i), element, map, depth + 1, out item)) return false;
                    copy.SetValue(item, i);
                }
                result = copy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                if (value == null) return true;
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    object itemCopy;
                    if (!TryCopy(item, element, map, depth + 1, out itemCopy)) return false;
                    copy.Add(itemCopy);
                }
                result = copy;
                return true;
            }
            return false;
        }
    }
}
