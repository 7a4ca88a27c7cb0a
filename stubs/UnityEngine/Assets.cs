// Stand-in for Unity's assets and the components that play or draw them (Sprite, Material, Shader, AudioClip,
// AudioSource, Animator, Canvas, 2D physics): they keep what they are told; nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder image: the art is not part of the source.</summary>
    public class Sprite : Object
    {
        internal Vector2 size = new Vector2(100, 100);
        public Rect rect => new Rect(0, 0, size.x, size.y);
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Material(Shader shader) { name = shader.name; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        [SerializeField] AudioClip clipValue;
        [SerializeField] bool muteValue;

        public AudioClip clip { get { return clipValue; } set { clipValue = value; } }
        public bool mute { get { return muteValue; } set { muteValue = value; } }
        public void Play() { }
        public void PlayDelayed(float delay) { }
        public void Stop() { }
    }

    /// <summary>
    /// Keeps the triggers it is given. Where a clip would end with an animation event, the scene table lists the
    /// trigger and the message ("Trigger>Message"; no trigger: the clip that plays when the object is enabled), and
    /// the message is sent in the next frame, as the clip's end would.
    /// </summary>
    public class Animator : Behaviour
    {
        [SerializeField] internal List<string> triggerEvents = new List<string>();
        [SerializeField] float speedValue = 1;

        public float speed { get { return speedValue; } set { speedValue = value; } }

        public void SetTrigger(string name)
        {
            SendEvents(name);
        }

        internal void SendEvents(string trigger)
        {
            foreach (var entry in triggerEvents)
            {
                var parts = entry.Split('>');
                if (parts[0] == trigger) Runtime.QueueAnimationEvent(gameObject, parts[1]);
            }
        }
    }

    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases() { }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }
}
