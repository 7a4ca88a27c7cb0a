// Stand-in for Unity's object model (Object, GameObject, Component, Transform, RectTransform, Behaviour,
// MonoBehaviour): the members src/ calls, with Unity's documented behaviour. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        string objectName = string.Empty;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = a, aliveB = b;
            if (!aliveA || !aliveB) return aliveA == aliveB;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>
        /// Unity prints the full type name, as in "Player (UnityEngine.GameObject)", while this
        /// stub prints only "Player (GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";

        /// <summary>Takes effect at the end of the frame, with the children, and calls OnDestroy.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Runtime.QueueDestroy(obj);
        }

        /// <summary>A deep copy of the object tree; in-tree references point at the copy.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Cloner.Instantiate(original, parent);
        }

        /// <summary>
        /// Unity logs a warning when given an object that is not a root. This stub logs nothing and
        /// marks the topmost ancestor as kept, so the whole tree outlives LoadScene.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null) return;
            Transform root = go.transform;
            while (root.parent != null) root = root.parent;
            root.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool isPrefab;
        internal bool kept;
        string tagValue = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            // Unity gives objects not made for UI a plain Transform, but here every GameObject
            // gets a RectTransform, so casting transform to RectTransform always succeeds.
            var rect = new RectTransform();
            rect.gameObjectRef = this;
            components.Add(rect);
            if (!Runtime.Building) Runtime.AddRoot(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Any string is accepted here, while Unity throws when the tag is not defined in the Tag
        /// Manager.
        /// </summary>
        public string tag { get { return tagValue; } set { tagValue = value; } }
        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy
        {
            get
            {
                Transform t = transform;
                for (; ; t = t.parentRef)
                {
                    if (!t.gameObjectRef.activeSelfValue) return false;
                    if (t.parentRef == null) return !t.gameObjectRef.isPrefab;
                }
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            bool now = activeInHierarchy;
            if (!was && now) Runtime.Activate(this);
            else if (was && !now) Runtime.Deactivate(this);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            if (!activeInHierarchy) return null;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return null;
        }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectRef = this;
            components.Add(c);
            if (!Runtime.Building && activeInHierarchy) Runtime.Wake(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal GameObject gameObjectRef;

        public GameObject gameObject => gameObjectRef;
        public Transform transform => gameObjectRef.transform;
        public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }

        public override string name
        {
            get { return gameObjectRef != null ? gameObjectRef.name : base.name; }
            set { if (gameObjectRef != null) gameObjectRef.name = value; else base.name = value; }
        }

        public T GetComponent<T>() where T : class => gameObjectRef.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObjectRef.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        internal Transform parentRef;
        internal readonly List<Transform> children = new List<Transform>();
        [SerializeField] internal Vector3 localPositionValue;
        [SerializeField] internal Vector3 localScaleValue = new Vector3(1, 1, 1);
        [SerializeField] internal Quaternion localRotationValue = Quaternion.identity;

        public Transform parent
        {
            get { return parentRef; }
            set { SetParentInternal(value); }
        }

        internal void SetParentInternal(Transform value)
        {
            if (parentRef == value) return;
            bool was = gameObject.activeInHierarchy;
            if (parentRef != null) parentRef.children.Remove(this);
            else Runtime.RemoveRoot(gameObject);
            parentRef = value;
            if (value != null) value.children.Add(this);
            else if (!gameObject.isPrefab) Runtime.AddRoot(gameObject);
            bool now = gameObject.activeInHierarchy;
            if (!was && now) Runtime.Activate(gameObject);
            else if (was && !now) Runtime.Deactivate(gameObject);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>A child by name, or by a path of names separated by '/'.</summary>
        public Transform Find(string n)
        {
            Transform current = this;
            foreach (var part in n.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public int GetSiblingIndex() => parentRef != null ? parentRef.children.IndexOf(this) : 0;

        public void SetSiblingIndex(int index)
        {
            if (parentRef == null) return;
            parentRef.children.Remove(this);
            parentRef.children.Insert(Math.Max(0, Math.Min(index, parentRef.children.Count)), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public Vector3 localPosition { get { return localPositionValue; } set { localPositionValue = value; } }

        public Vector3 position
        {
            // Parent rotation and scale are ignored, unlike in Unity. With a parent at (1,0,0)
            // scaled by 2, a child at local (1,0,0) is at (2,0,0) here and at (3,0,0) in Unity.
            get { return parentRef != null ? parentRef.position + localPositionValue : localPositionValue; }
            set { localPositionValue = parentRef != null ? value - parentRef.position : value; }
        }

        public Vector3 localScale { get { return localScaleValue; } set { localScaleValue = value; } }

        public Quaternion rotation
        {
            // Euler angles are added here instead of multiplying quaternions as Unity does, so
            // results can differ once more than one axis turns. Rotate below works the same way.
            get { return parentRef != null ? Quaternion.Euler(parentRef.rotation.eulerAngles + localRotationValue.eulerAngles) : localRotationValue; }
            set { localRotationValue = parentRef != null ? Quaternion.Euler(value.eulerAngles - parentRef.rotation.eulerAngles) : value; }
        }

        public void Rotate(Vector3 eulers)
        {
            localRotationValue = Quaternion.Euler(localRotationValue.eulerAngles + eulers);
        }
    }

    public class RectTransform : Transform
    {
        [SerializeField] internal Vector2 sizeDeltaValue = new Vector2(100, 100);
        [SerializeField] internal Vector2 anchoredPositionValue;
        [SerializeField] internal Vector2 offsetMaxValue;
        [SerializeField] internal Vector2 pivotValue = new Vector2(0.5f, 0.5f);

        public Vector2 sizeDelta { get { return sizeDeltaValue; } set { sizeDeltaValue = value; } }
        public Vector2 anchoredPosition { get { return anchoredPositionValue; } set { anchoredPositionValue = value; } }
        public Vector2 offsetMax { get { return offsetMaxValue; } set { offsetMaxValue = value; } }
        public Vector2 pivot { get { return pivotValue; } set { pivotValue = value; } }
        /// <summary>
        /// Built from sizeDelta and pivot alone, so 100 by 100 with pivot 0.5 gives
        /// (-50,-50,100,100). Unity also uses the anchors and the parent's size, and setting
        /// offsetMax here changes no other value.
        /// </summary>
        public Rect rect => new Rect(-sizeDeltaValue.x * pivotValue.x, -sizeDeltaValue.y * pivotValue.y, sizeDeltaValue.x, sizeDeltaValue.y);
    }

    /// <summary>
    /// The body is empty, so there is no enabled flag: every started script on an active object
    /// gets Update, and none can be switched off on its own.
    /// </summary>
    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledMessageSent, startQueued, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => Runtime.AddInvoke(this, methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Runtime.AddInvoke(this, methodName, time, repeatRate);
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal double wakeTime;
        internal bool waitEndOfFrame;
        internal Coroutine waitFor;
        internal int steppedFrame = -1;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
