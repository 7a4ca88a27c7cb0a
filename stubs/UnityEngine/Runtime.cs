// Stand-in for the Unity player loop: messages by name, coroutines, Invoke, Destroy at the end of the frame and
// scene loading. The player in stubs/Player drives it one frame at a time; game time moves only with the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Runtime
    {
        /// <summary>
        /// Unity's deltaTime varies, but here each frame adds exactly 0.05 s. WaitForSeconds(1)
        /// therefore resumes on the 20th frame after its yield, and the 1e-6 slack absorbs the
        /// rounding of the summed doubles.
        /// </summary>
        internal const float DeltaTime = 0.05f;
        internal static double time;
        internal static int frameCount;
        internal static int buildDepth;
        internal static bool Building => buildDepth > 0;
        internal static TextWriter Log = Console.Out;
        internal static Action<string> SceneLoader;
        internal static string pendingScene;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(GameObject target, string message)> animationEvents = new List<(GameObject, string)>();
        static readonly Dictionary<(Type, string), Action<Component>> messageCache = new Dictionary<(Type, string), Action<Component>>();

        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
            public int frame;
        }

        internal static IReadOnlyList<GameObject> Roots => roots;

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go)) roots.Add(go);
        }

        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        /// <summary>Sets the parent without messages; used while an object tree is being built.</summary>
        internal static void Attach(GameObject go, Transform parent)
        {
            go.transform.parentRef = parent;
            if (parent != null) parent.children.Add(go.transform);
            else if (!go.isPrefab) AddRoot(go);
        }

        internal static void Reset()
        {
            foreach (var root in roots.ToList()) DestroyNow(root);
            roots.Clear();
            pendingStart.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            animationEvents.Clear();
            pendingScene = null;
            time = 0;
            frameCount = 0;
            buildDepth = 0;
        }

        /// <summary>The message method by name, private ones and those of base classes too, as Unity finds it.</summary>
        static Action<Component> FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out var cached)) return cached;
            MethodInfo found = null;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().All(p => p.IsOptional));
                if (found != null) break;
            }
            Action<Component> call = null;
            if (found != null)
            {
                var args = found.GetParameters().Select(p => p.DefaultValue).ToArray();
                call = target => found.Invoke(target, args);
            }
            return messageCache[(type, name)] = call;
        }

        /// <summary>Calls a message by name; an exception is printed and the frame goes on, as in Unity.</summary>
        internal static void SendMessage(Component target, string name)
        {
            var call = FindMessage(target.GetType(), name);
            if (call == null) return;
            try
            {
                call(target);
            }
            catch (TargetInvocationException e)
            {
                PrintException(e.InnerException ?? e);
            }
        }

        internal static void PrintException(Exception e)
        {
            // Only the first stack-trace line is printed, while Unity's console keeps the whole
            // trace.
            var frame = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Log.WriteLine(e.GetType().Name + ": " + e.Message + (frame != null ? " " + frame : string.Empty));
        }

        /// <summary>Awake on first activation, then OnEnable, and Start queued for the next frame.</summary>
        internal static void Wake(Component c)
        {
            if (Building) return;
            if (c is Animator animator) animator.SendEvents(string.Empty);
            if (!(c is MonoBehaviour mb) || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                SendMessage(mb, "Awake");
            }
            if (!mb.enabledMessageSent && mb.gameObject.activeInHierarchy && !mb.destroyed)
            {
                mb.enabledMessageSent = true;
                SendMessage(mb, "OnEnable");
            }
            if (!mb.startQueued)
            {
                mb.startQueued = true;
                pendingStart.Add(mb);
            }
        }

        internal static void Activate(GameObject go)
        {
            if (Building || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList()) Wake(c);
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelfValue) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (!(c is MonoBehaviour mb)) continue;
                StopCoroutines(mb);
                if (mb.enabledMessageSent)
                {
                    mb.enabledMessageSent = false;
                    SendMessage(mb, "OnDisable");
                }
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelfValue) Deactivate(child.gameObject);
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var co in coroutines)
                if (co.owner == mb) co.done = true;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        /// <summary>
        /// A Transform falls to the last branch and is only flagged destroyed, staying in its
        /// GameObject's component list. Unity refuses to destroy a Transform and logs an error.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                DestroyTree(go);
                if (go.transform.parentRef != null) go.transform.parentRef.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb.enabledMessageSent) SendMessage(mb, "OnDisable");
                    if (mb.awoken) SendMessage(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var c in go.components)
            {
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) SendMessage(mb, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            foreach (var child in go.transform.children.ToList()) DestroyTree(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            // An inactive owner gets back an already finished coroutine with no message, while
            // Unity logs an error that the coroutine couldn't be started because the game object
            // is inactive.
            if (routine == null || !owner || !owner.gameObject.activeInHierarchy)
            {
                co.done = true;
                return co;
            }
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.steppedFrame = frameCount;
            co.waitEndOfFrame = false;
            co.waitFor = null;
            while (true)
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; return; }
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    PrintException(e);
                    co.done = true;
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                switch (top.Current)
                {
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case Coroutine other:
                        co.waitFor = other;
                        return;
                    case WaitForSeconds wait:
                        co.wakeTime = time + wait.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        co.waitEndOfFrame = true;
                        return;
                    default:
                        co.wakeTime = time;
                        return;
                }
            }
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                bool ready = endOfFrame
                    ? co.waitEndOfFrame
                    : !co.waitEndOfFrame && co.steppedFrame != frameCount &&
                      (co.waitFor != null ? co.waitFor.done : time >= co.wakeTime - 1e-6);
                if (ready) Step(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, due = time + delay, repeat = repeat, frame = frameCount });
        }

        static void RunInvokes()
        {
            foreach (var entry in invokes.ToList())
            {
                if (!entry.owner) { invokes.Remove(entry); continue; }
                if (entry.frame == frameCount || time < entry.due - 1e-6) continue;  // no earlier than the next frame
                if (entry.repeat > 0) entry.due += entry.repeat;
                else invokes.Remove(entry);
                // A method name that cannot be found is skipped silently here, while Unity logs
                // that the invoked method couldn't be called.
                SendMessage(entry.owner, entry.method);
            }
        }

        /// <summary>An animation event: the message reaches the object's scripts in the next frame.</summary>
        internal static void QueueAnimationEvent(GameObject target, string message) => animationEvents.Add((target, message));

        static IEnumerable<MonoBehaviour> ActiveBehaviours()
        {
            var result = new List<MonoBehaviour>();
            void Walk(GameObject go)
            {
                if (!go.activeSelfValue || go.destroyed) return;
                foreach (var c in go.components)
                    if (c is MonoBehaviour mb) result.Add(mb);
                foreach (var child in go.transform.children) Walk(child.gameObject);
            }
            foreach (var root in roots.ToList()) Walk(root);
            return result;
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                var batch = pendingStart.ToList();
                pendingStart.Clear();
                foreach (var mb in batch)
                {
                    if (!mb || mb.started) continue;
                    if (!mb.gameObject.activeInHierarchy) { mb.startQueued = false; continue; }
                    mb.started = true;
                    SendMessage(mb, "Start");
                }
            }
        }

        internal static void Frame()
        {
            frameCount++;
            time += DeltaTime;
            RunStarts();
            foreach (var (target, message) in animationEvents.ToList())
            {
                animationEvents.RemoveAt(0);
                if (target && target.activeInHierarchy)
                    foreach (var c in target.components.ToList())
                        if (c is MonoBehaviour mb) SendMessage(mb, message);
            }
            // Only Update is sent each frame, so FixedUpdate and LateUpdate, which Unity also
            // calls, never reach scripts here.
            foreach (var mb in ActiveBehaviours())
                if (mb && mb.started && mb.gameObject.activeInHierarchy) SendMessage(mb, "Update");
            RunInvokes();
            RunCoroutines(false);
            RunCoroutines(true);
            while (pendingDestroy.Count > 0)
            {
                var batch = pendingDestroy.ToList();
                pendingDestroy.Clear();
                foreach (var obj in batch) DestroyNow(obj);
            }
            if (pendingScene != null)
            {
                var scene = pendingScene;
                pendingScene = null;
                foreach (var root in roots.ToList())
                    if (!root.kept) DestroyNow(root);
                SceneLoader?.Invoke(scene);
            }
        }
    }
}
