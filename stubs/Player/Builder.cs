// Part of the stand-in for the Unity player: builds the objects of a scene or a prefab the way a scene file would
// have set them. A field the scene table names gets what the table says; any other public or [SerializeField]
// field still null is filled the way the project names its fields (see Auto).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
    /// <summary>What the scene table says a field or an array element holds.</summary>
    public sealed class Spec
    {
        public string Components = string.Empty;
        public string[] Children = Array.Empty<string>();
        public bool? IsPrefab;
        public bool Active = true;
        /// <summary>A button that starts non-interactable.</summary>
        public bool Interactable = true;
        public int Count = -1;
        public Spec Element;
        public Spec[] Items;
        public object Value;
        public bool Asset;
        /// <summary>The field points at a component on its own object.</summary>
        public bool Self;
        /// <summary>The field points at the object's child of this name or path, which another field's filling finds too.</summary>
        public string Named;
        /// <summary>Field name: what that field holds on this object's components, before the table's own.</summary>
        public Dictionary<string, Spec> Set = new Dictionary<string, Spec>();
    }

    internal sealed class Builder
    {
        const int MaxDepth = 12;
        static readonly Assembly GameAssembly = typeof(Singleton<>).Assembly;
        readonly SceneTable table;

        public Builder(SceneTable table) { this.table = table; }

        internal static Type FindType(string name)
        {
            return GameAssembly.GetType(name)
                ?? typeof(Object).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && t.IsPublic)
                ?? throw new InvalidOperationException("scene table names an unknown type: " + name);
        }

        /// <summary>Builds a scene's roots; they wake once all of them are built, as a loaded scene does.</summary>
        public void BuildScene(string scene)
        {
            if (!table.Scenes.TryGetValue(scene, out var rootSpecs))
            {
                Debug.Log("Scene '" + scene + "' is not in the scene table");
                return;
            }
            var built = new List<GameObject>();
            Runtime.buildDepth++;
            try
            {
                foreach (var spec in rootSpecs)
                    built.Add(Make(spec, spec.Components.Split(',')[0].TrimStart('!'), null, false, 0));
            }
            finally
            {
                Runtime.buildDepth--;
            }
            foreach (var go in built) Runtime.Activate(go);
        }

        GameObject Make(Spec spec, string name, Transform parent, bool prefab, int depth)
        {
            var go = new GameObject(name);
            go.activeSelfValue = spec.Active;
            go.isPrefab = prefab;
            Runtime.Attach(go, parent);
            foreach (var component in Split(spec.Components)) AddComponent(go, component);
            foreach (var child in spec.Children) MakeChild(go, child, depth);
            foreach (var c in go.components.ToList()) Fill(c, spec.Set, depth);
            return go;
        }

        static IEnumerable<string> Split(string components) =>
            components.Split(',').Select(s => s.Trim().TrimStart('!')).Where(s => s.Length > 0);

        /// <summary>"path/to/child:Comp1,Comp2", a leading '!' on a name making that object inactive.</summary>
        void MakeChild(GameObject owner, string childSpec, int depth)
        {
            var parts = childSpec.Split(new[] { ':' }, 2);
            var names = parts[0].Split('/');
            Transform current = owner.transform;
            for (int i = 0; i < names.Length; i++)
            {
                var inactive = names[i].StartsWith("!");
                var n = names[i].TrimStart('!');
                var existing = current.Find(n);
                if (existing == null)
                {
                    var comps = i == names.Length - 1 && parts.Length > 1 ? parts[1] : string.Empty;
                    existing = Make(new Spec { Components = comps, Active = !inactive }, n, current, false, depth + 1).transform;
                }
                current = existing;
            }
        }

        Component AddComponent(GameObject go, string spec)
        {
            var parts = spec.Split(new[] { ':' }, 2);
            var type = FindType(parts[0]);
            if (type == typeof(RectTransform) || type == typeof(Transform)) return go.transform;
            var existing = go.components.FirstOrDefault(c => type.IsInstanceOfType(c));
            if (existing != null) return existing;
            var component = go.AddComponent(type);
            if (component is Animator animator && parts.Length > 1)
                animator.triggerEvents.AddRange(parts[1].Split(';'));  // "Trigger>Message"; no trigger: the clip that plays on enable
            if (component is Button)
            {
                // Adding a Button in Unity adds neither an Image nor a child Text; here both are
                // added when missing, so every Button built has them.
                if (go.GetComponent<Image>() == null) go.AddComponent(typeof(Image));
                if (go.transform.Find("Text") == null)
                    Make(new Spec { Components = "Text" }, "Text", go.transform, false, MaxDepth);
            }
            if (table.With.TryGetValue(type.Name, out var extras))
                foreach (var extra in extras) AddComponent(go, extra);
            return component;
        }

        void Fill(Component component, Dictionary<string, Spec> set, int depth)
        {
            var type = component.GetType();
            if (type.Assembly != GameAssembly) return;
            foreach (var field in Cloner.SerializedFields(type))
            {
                if (field.DeclaringType.Assembly != GameAssembly) continue;
                var key = field.DeclaringType.Name + "." + field.Name;
                if (set.TryGetValue(field.Name, out var spec) || table.Fields.TryGetValue(key, out spec))
                    field.SetValue(component, Value(spec, field.FieldType, field.Name, component.gameObject, depth));
                else if (field.GetValue(component) == null)
                    field.SetValue(component, Auto(field.FieldType, field.Name, component.gameObject, depth));
            }
        }

        static bool IsPrefabName(string fieldName) => fieldName.Contains("Proty");

        object Auto(Type type, string fieldName, GameObject owner, int depth)
        {
            if (!typeof(Object).IsAssignableFrom(type)) return Cloner.NewDefault(type, 0);
            // Sprites, materials, audio clips and shaders become empty placeholders named after
            // the field, whereas a Unity scene holds the project's real assets.
            if (typeof(Sprite).IsAssignableFrom(type) || typeof(Material).IsAssignableFrom(type) ||
                typeof(AudioClip).IsAssignableFrom(type) || typeof(Shader).IsAssignableFrom(type))
                return Placeholder(type, fieldName);
            if (depth >= MaxDepth) return null;
            bool prefab = IsPrefabName(fieldName);
            var named = prefab ? null : owner.transform.Find(fieldName);
            if (named != null)
            {
                if (type == typeof(GameObject)) return named.gameObject;
                if (typeof(Transform).IsAssignableFrom(type)) return named;
                return named.gameObject.components.FirstOrDefault(type.IsInstanceOfType) ?? AddComponent(named.gameObject, type.Name);
            }
            if (type == typeof(GameObject))
                return Make(new Spec(), fieldName, prefab ? null : owner.transform, prefab, depth + 1);
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract) return null;
            // A field of one of the project's own types that an enclosing object holds points at it, as a
            // scene would wire a child to its parent; engine components always get a child of their own.
            if (!prefab && type.Assembly == GameAssembly)
                for (var t = owner.transform; t != null; t = t.parent)
                {
                    var found = t.gameObject.components.FirstOrDefault(type.IsInstanceOfType);
                    if (found != null) return found;
                }
            var go = Make(new Spec { Components = typeof(Transform).IsAssignableFrom(type) ? string.Empty : type.Name },
                fieldName, prefab ? null : owner.transform, prefab, depth + 1);
            return go.components.First(c => type.IsInstanceOfType(c));
        }

        static Object Placeholder(Type type, string name)
        {
            var asset = (Object)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, type == typeof(Material) ? new object[] { Shader.Find(name) } : null, null);
            asset.name = name;
            return asset;
        }

        object Value(Spec spec, Type type, string fieldName, GameObject owner, int depth)
        {
            if (spec.Value != null)
                return type.IsEnum ? Enum.ToObject(type, spec.Value) : spec.Value;
            if (spec.Named != null)
            {
                // "parent/child": the child sits inside the named parent, which the parent's own field finds too.
                var slash = spec.Named.LastIndexOf('/');
                if (slash > 0) MakeChild(owner, spec.Named.Substring(0, slash), depth);
                var parent = slash > 0 ? owner.transform.Find(spec.Named.Substring(0, slash)).gameObject : owner;
                var found = Auto(type, spec.Named.Substring(slash + 1), parent, depth);
                if (found is Component c)
                    foreach (var component in Split(spec.Components)) AddComponent(c.gameObject, component);
                if (!spec.Interactable) ((Selectable)found).interactable = false;
                return found;
            }
            if (spec.Self)
            {
                foreach (var component in Split(spec.Components)) AddComponent(owner, component);
                return owner.components.First(type.IsInstanceOfType);
            }
            if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = spec.Items ?? Enumerable.Repeat(spec.Element, Math.Max(spec.Count, 0)).ToArray();
                var values = items.Select((item, i) => Value(item, element, fieldName + i, owner, depth)).ToList();
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(element, values.Count);
                    for (int i = 0; i < values.Count; i++) array.SetValue(values[i], i);
                    return array;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var v in values) list.Add(v);
                return list;
            }
            if (spec.Asset) return Placeholder(type, fieldName);
            bool prefab = spec.IsPrefab ?? IsPrefabName(fieldName);
            var components = spec.Components;
            if (components == string.Empty && typeof(Component).IsAssignableFrom(type) && !typeof(Transform).IsAssignableFrom(type))
                components = type.Name;
            var go = Make(new Spec { Components = components, Children = spec.Children, Active = spec.Active, Set = spec.Set },
                prefab ? Split(components).FirstOrDefault() ?? fieldName : fieldName, prefab ? null : owner.transform, prefab, depth + 1);
            if (type == typeof(GameObject)) return go;
            return go.components.First(c => type.IsInstanceOfType(c));
        }
    }
}
