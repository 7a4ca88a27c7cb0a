// Part of the stand-in for the Unity player: the scene table, data only. It says which root components each
// scene has, which prefabs the fields hold, the sprite arrays the code indexes, the named children the code finds
// and the animation events that a clip's end would send. Engine scenes and art are not part of the source.
using System.Collections.Generic;

namespace Player
{
    public sealed class SceneTable
    {
        public const string FirstScene = "Logo";

        static Spec Obj(string components, params string[] children) => new Spec { Components = components, Children = children };
        static Spec Prefab(string components, params string[] children) => new Spec { Components = components, Children = children, IsPrefab = true };
        static Spec Off(Spec spec) { spec.Active = false; return spec; }
        static Spec Sprites(int count) => new Spec { Count = count, Element = new Spec { Asset = true } };
        static Spec Many(int count, Spec element) => new Spec { Count = count, Element = element };
        static Spec List(params Spec[] items) => new Spec { Items = items };
        static Spec Value(object value) => new Spec { Value = value };

        /// <summary>Scene name: its root objects, each named after its first component.</summary>
        public readonly Dictionary<string, Spec[]> Scenes = new Dictionary<string, Spec[]>
        {
            ["Logo"] = new[] { Obj("LogoManager"), Obj("Managers") },
            ["Title"] = new[] { Obj("TitleManagers") },
        };

        /// <summary>"Class.field": what the field holds where the name alone does not say.</summary>
        public readonly Dictionary<string, Spec> Fields = new Dictionary<string, Spec>
        {
            ["LogoManager.NextScene"] = Value("Title"),
        };

        /// <summary>Component: the components that sit beside it on the same object.</summary>
        public readonly Dictionary<string, string[]> With = new Dictionary<string, string[]>
        {
        };
    }
}
