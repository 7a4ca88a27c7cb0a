// Stand-in for Unity's serialization rules, as Instantiate and JsonUtility use them: public and [SerializeField]
// fields of serializable types; references into the copied tree point at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        const int MaxDepth = 10;
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out var cached)) return cached;
            var result = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (IsSerializable(f.FieldType)) result.Add(f);
                }
            }
            return fieldCache[type] = result.ToArray();
        }

        internal static bool IsSerializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsElement(t.GetGenericArguments()[0]);
            return IsElement(t);
        }

        static bool IsElement(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string)) return true;
            if (typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.IsArray || t.IsGenericTypeDefinition || t.IsAbstract || t.IsInterface) return false;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return false;
            return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IDictionary).IsAssignableFrom(t);
        }

        /// <summary>A plain data class that Unity creates with its defaults where the field is null.</summary>
        internal static bool IsDataClass(Type t) =>
            t.IsClass && t != typeof(string) && !t.IsArray && !typeof(Object).IsAssignableFrom(t) &&
            !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && IsElement(t);

        /// <summary>A data object as Unity's serializer makes one: by its parameterless constructor, else blank.</summary>
        internal static object Create(Type t) =>
            t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);

        internal static object NewDefault(Type t, int depth)
        {
            if (t == typeof(string)) return string.Empty;
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (!IsDataClass(t) || depth > MaxDepth) return null;
            var obj = Create(t);
            FillDefaults(obj, depth + 1);
            return obj;
        }

        internal static void FillDefaults(object obj, int depth)
        {
            if (typeof(UnityEventBase).IsAssignableFrom(obj.GetType())) return;
            foreach (var f in SerializedFields(obj.GetType()))
                if (f.GetValue(obj) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(obj, NewDefault(f.FieldType, depth));
        }

        internal static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // This stub throws for anything but a GameObject or a Component, unlike Unity, whose
            // Instantiate also copies other objects such as a ScriptableObject or a Material.
            if (source == null) throw new ArgumentException("Instantiate takes a GameObject or a Component");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            Runtime.buildDepth++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from) CopyFields(from, pair.Value, map, 0);
            }
            finally
            {
                Runtime.buildDepth--;
            }
            Runtime.Attach(copy, parent);
            Runtime.Activate(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag };
            go.activeSelfValue = source.activeSelfValue;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1))
            {
                if (c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObjectRef = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                if (child.destroyed) continue;
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentRef = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map, int depth)
        {
            foreach (var f in SerializedFields(from.GetType()))
                f.SetValue(to, CloneValue(f.GetValue(from), f.FieldType, map, depth));
        }

        static object CloneValue(object value, Type declared, Dictionary<object, object> map, int depth)
        {
            if (value == null)
                return typeof(Object).IsAssignableFrom(declared) ? null : NewDefault(declared, depth);
            var type = value.GetType();
            if (value is Object obj) return map.TryGetValue(obj, out var mapped) ? mapped : obj;
            if (type.IsValueType || value is string) return value;
            // Here the copy gets a new event with no listeners at all; Unity's Instantiate copies
            // the persistent listeners set in the Inspector and leaves out only those added by
            // AddListener.
            if (value is UnityEventBase) return Activator.CreateInstance(type, true);
            if (value is Array array)
            {
                var element = type.GetElementType();
                var result = Array.CreateInstance(element, array.Length);
                for (int i = 0; i < array.Length; i++) result.SetValue(CloneValue(array.GetValue(i), element, map, depth), i);
                return result;
            }
            if (value is IList list)
            {
                var element = type.GetGenericArguments()[0];
                var result = (IList)Activator.CreateInstance(type);
                foreach (var item in list) result.Add(CloneValue(item, element, map, depth));
                return result;
            }
            if (depth > MaxDepth) return null;
            // The clone takes the value's own runtime type, so a subclass object held in a field
            // declared as its base class stays a subclass here; Unity's serializer, without
            // SerializeReference, stores it as the declared type and drops the subclass's fields.
            var clone = Create(type);
            CopyFields(value, clone, map, depth + 1);
            return clone;
        }
    }
}
