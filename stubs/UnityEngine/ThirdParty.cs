// Stand-ins for the third-party runtimes that src/ names: iTween (the target value is set at once), Spine's
// SkeletonGraphic (it keeps the animation it is told), and empty namespaces for using lines that name nothing
// (a namespace exists for the compiler only once it holds a type, hence the markers).
using System.Collections;

public static class iTween
{
    public enum EaseType { linear, easeOutQuint }

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(UnityEngine.GameObject target, Hashtable args)
    {
        var p = target.transform.position;
        float Get(string key, float current) => args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : current;
        target.transform.position = new UnityEngine.Vector3(Get("x", p.x), Get("y", p.y), Get("z", p.z));
    }

    public static void ScaleTo(UnityEngine.GameObject target, UnityEngine.Vector3 scale, float time)
    {
        target.transform.localScale = scale;
    }
}

namespace Spine
{
    public class AnimationState
    {
        public void SetAnimation(int trackIndex, string animationName, bool loop) { }
    }
}

namespace Spine.Unity
{
    public class SkeletonGraphic : UnityEngine.UI.Graphic
    {
        readonly Spine.AnimationState state = new Spine.AnimationState();
        public Spine.AnimationState AnimationState => state;
    }
}

namespace DG.Tweening { internal static class NamespaceMarker { } }
namespace Doozy.Runtime.Signals { internal static class NamespaceMarker { } }
namespace UnityEngine.UI.Extensions { internal static class NamespaceMarker { } }
namespace UnityEngine.Serialization { internal static class NamespaceMarker { } }
namespace UnityEngine.Rendering { internal static class NamespaceMarker { } }
namespace UnityEngine.PlayerLoop { internal static class NamespaceMarker { } }
