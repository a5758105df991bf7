// Stand-in for Unity's navigation, animation, camera, rendering and audio components.
// NavMeshAgent walks in a straight line; Animator keeps parameters and runs host-attached events
// (standing in for the events an animation clip carries); Camera is a pinhole; rendering and
// audio only hold their state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        bool hasDest;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public bool isStopped { get; set; }
        public bool updateRotation { get; set; } = true;
        public Vector3 velocity { get; private set; }
        public Vector3 destination { get => hasDest ? dest : transform.position; set => SetDestination(value); }
        public bool SetDestination(Vector3 target) { dest = target; hasDest = true; return true; }
        public bool hasPath => hasDest && Vector3.Distance(Flat(transform.position), Flat(dest)) > 1e-3f;
        public float remainingDistance => hasDest ? Vector3.Distance(Flat(transform.position), Flat(dest)) : 0;
        [Obsolete] public void Stop() => isStopped = true;
        [Obsolete] public void Resume() => isStopped = false;
        static Vector3 Flat(Vector3 v) => new Vector3(v.x, 0, v.z);

        internal void Move(float dt)
        {
            velocity = Vector3.zero;
            if (!hasDest || isStopped || dt <= 0) return;
            Vector3 pos = transform.position, to = Flat(dest) - Flat(pos);
            float dist = to.magnitude;
            if (dist <= Math.Max(stoppingDistance, 1e-3f)) return;
            float step = Math.Min(speed * dt, dist);
            Vector3 dir = to / dist;
            transform.position = pos + dir * step;
            velocity = dir * speed;
            if (updateRotation) transform.rotation = Quaternion.LookRotation(dir);
        }
    }
}

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        List<(string trigger, float delay, string message)> events = new List<(string, float, string)>();
        /// <summary>Stand-in only: every trigger set and state played, in order.</summary>
        public List<string> History { get; private set; } = new List<string>();

        /// <summary>Stand-in only: when trigger is set, send message to this object's scripts after delay seconds.</summary>
        public void AddEvent(string trigger, float delay, string message) => events.Add((trigger, delay, message));

        public void SetBool(string name, bool v) => parameters[name] = v;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float v) => parameters[name] = v;
        string state;
        int stateActivation;

        /// <summary>Setting the trigger of the state already playing does not replay it; the state
        /// starts over when the object is activated again.</summary>
        public void SetTrigger(string name)
        {
            parameters[name] = true;
            if (name == state && stateActivation == gameObject.activations) return;
            state = name; stateActivation = gameObject.activations;
            History.Add(name);
            foreach (var e in events.Where(e => e.trigger == name))
                gameObject.AddComponent<AnimationEventRelay>().Fire(e.message, e.delay);
        }
        public void Play(string state, int layer, float normalizedTime) { History.Add(state); NormalizedTime = normalizedTime; }
        public void Play(string state) => Play(state, 0, 0);
        /// <summary>Stand-in only: where the last Play started.</summary>
        public float NormalizedTime { get; private set; }
        public void Update(float deltaTime) { }
    }

    /// <summary>Stand-in only: carries one animation event to its object after its delay.</summary>
    public class AnimationEventRelay : MonoBehaviour
    {
        string message;
        internal void Fire(string msg, float delay) { message = msg; Invoke(nameof(Send), delay); }
        void Send() { gameObject.SendMessage(message); Destroy(this); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public static Camera main => EngineHost.Components<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.CompareTag("MainCamera"));

        public Ray ScreenPointToRay(Vector3 p)
        {
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
            float x = (2 * p.x / Screen.width - 1) * h * aspect, y = (2 * p.y / Screen.height - 1) * h;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
            if (Math.Abs(local.z) < 1e-6f) local.z = 1e-6f;
            float x = local.x / (local.z * h * aspect), y = local.y / (local.z * h);
            return new Vector3((x + 1) / 2 * Screen.width, (y + 1) / 2 * Screen.height, local.z);
        }
    }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
        public Material() { }
        public Material(Material source) { color = source.color; name = source.name; }
    }

    public class Renderer : Component
    {
        Material materialField;
        public bool enabled { get; set; } = true;
        /// <summary>Reading gives this renderer its own copy, as in Unity.</summary>
        public Material material
        {
            get { if (materialField == null || !ownMaterial) { materialField = materialField == null ? new Material() : new Material(materialField); ownMaterial = true; } return materialField; }
            set { materialField = value; ownMaterial = true; }
        }
        public Material sharedMaterial { get => materialField; set { materialField = value; ownMaterial = false; } }
        bool ownMaterial;
    }
    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] points = new Vector3[2];
        public void SetPosition(int index, Vector3 p) => points[index] = p;
    }

    public class ParticleSystem : Component
    {
        public float duration { get; set; } = 1;
        public bool isPlaying { get; private set; }
        /// <summary>Stand-in only: seconds simulated by the last Simulate call.</summary>
        public float SimulatedTime { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Simulate(float t, bool withChildren, bool restart) { SimulatedTime = restart ? t : SimulatedTime + t; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length { get; }
        /// <summary>Stand-in only: a clip with a name and a length in seconds.</summary>
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>Stand-in only: how many times Play was called.</summary>
        public int PlayCount { get; private set; }
        public void Play() { isPlaying = true; PlayCount++; }
        public void Stop() => isPlaying = false;
        /// <summary>Stand-in only: clips played at a point, in order.</summary>
        public static readonly List<AudioClip> PlayedAtPoint = new List<AudioClip>();
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => PlayedAtPoint.Add(clip);
    }
}
