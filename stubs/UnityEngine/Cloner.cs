// Stand-in for Unity's object copying behind Instantiate: copies a GameObject tree and its components' serialized fields, remapping references inside the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable SYSLIB0050 // Unity's own notion of serialized: [Serializable] types, [NonSerialized] fields

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        const int MaxDepth = 10;

        internal static Object Clone(Object original, Transform parent, bool placeInWorld, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if ((object)source == null && original is Component) source = ((Component)original).gameObject;
            if ((object)source == null)
            {
                Object asset = original.ShallowCopy();
                asset.name = original.name + "(Clone)";
                return asset;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject copy = CopyTree(source, map, sources);
            foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            if (placeInWorld)
            {
                copy.transform.position = position;
                copy.transform.rotation = rotation;
            }
            Engine.AddToScene(copy);
            return (Object)map[original];
        }

        /// <summary>The objects with their names, flags, local transform values and fresh components; fields are copied after.</summary>
        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Component> sources)
        {
            GameObject go = new GameObject(source.name, false);
            go._activeSelf = source._activeSelf;
            go.tag = source.tag;
            go.layer = source.layer;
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

        /// <summary>The serialized fields as Unity sees them: public ones and [SerializeField] private ones of the script's
        /// classes; for the engine's own components (namespace UnityEngine), every field that is not readonly.</summary>
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            Behaviour behaviour = from as Behaviour;
            if ((object)behaviour != null) ((Behaviour)to)._enabled = behaviour._enabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Namespace == "UnityEngine";
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly || f.IsLiteral) continue;
                    object value;
                    if (engineType)
                    {
                        object v = f.GetValue(from);
                        value = v is Object ? Remap((Object)v, map) : v;
                    }
                    else
                    {
                        if (!IsSerialized(f) || !TryCopy(f.GetValue(from), f.FieldType, map, 0, out value)) continue;
                    }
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
                // A null array stays null in the copy here, since result is left null; Unity's
                // serializer gives the copy an empty array instead.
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
                // A null List stays null in the copy here; Unity's serializer gives the copy an
                // empty list instead.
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
            if ((type.Attributes & TypeAttributes.Serializable) != 0 && !type.IsAbstract && !typeof(Delegate).IsAssignableFrom(type)
                && !type.IsGenericTypeDefinition && (type.Namespace == null || !type.Namespace.StartsWith("System", StringComparison.Ordinal)))
            {
                // A null field of a [Serializable] class stays null in the copy here, whereas
                // Unity's serializer fills it with a new instance.
                if (value == null) return true;
                object copy = type.IsValueType || type.GetConstructor(Fields, null, Type.EmptyTypes, null) == null
                    ? RuntimeHelpers.GetUninitializedObject(type)
                    : Activator.CreateInstance(type, true);
                for (Type t = type; t != null && t != typeof(object) && t != typeof(ValueType); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(Fields))
                    {
                        object fieldCopy;
                        if (f.IsInitOnly || f.IsLiteral || !IsSerialized(f)) continue;
                        if (TryCopy(f.GetValue(value), f.FieldType, map, depth + 1, out fieldCopy)) f.SetValue(copy, fieldCopy);
                    }
                }
                result = copy;
                return true;
            }
            return false;
        }
    }
}
