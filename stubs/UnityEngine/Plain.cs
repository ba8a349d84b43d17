// Stand-in for the Unity engine: rendering, audio, animation, particles and physics parts that keep their values and draw nothing; the camera maps screen and world, AudioSource prints what it plays and stops, Animation plays the clips it holds and sends their end messages, Physics.Raycast tests rays against the colliders' boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object { }

    #region Camera
    /// <summary>Maps screen and world through its transform: orthographic (orthographicSize is half the
    /// view's height in world units) or perspective (fieldOfView the vertical angle), over the fixed
    /// Screen. Defaults are Unity's; the fields are serialized, so a prefab's JSON can set them.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType(typeof(Camera))) if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        /// <summary>Half the view's height and width at distance <paramref name="depth"/> in front of the camera.</summary>
        private Vector2 HalfView(float depth)
        {
            float h = orthographic ? orthographicSize : depth * (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(h * Screen.width / Screen.height, h);
        }

        /// <summary>Pixels from the bottom left; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfView(v.z);
            return new Vector3((v.x / half.x + 1f) * 0.5f * Screen.width, (v.y / half.y + 1f) * 0.5f * Screen.height, v.z);
        }

        /// <summary>The world point at the screen point, <c>position.z</c> in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfView(position.z);
            Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * half.x, (position.y / Screen.height * 2f - 1f) * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>From the screen point on the near plane: straight ahead (orthographic) or away from the camera (perspective).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(origin, orthographic ? transform.forward : ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }
    }
    #endregion

    #region Audio
    public class AudioListener : Behaviour { }

    public class AudioClip : Object { }

    /// <summary>Plays nothing: prints each Play, PlayOneShot and Stop (clip, volume, loop); a Play counts as playing until Stop.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public int priority = 128;
        public bool loop;
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Print("Play", clip, volume, loop);
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale) { Print("PlayOneShot", oneShot, volume * volumeScale, false); }

        public void Stop()
        {
            isPlaying = false;
            Print("Stop", clip, volume, loop);
        }

        private static void Print(string what, AudioClip played, float playVolume, bool looping)
        {
            System.Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Audio {0}: {1} volume {2:0.##} loop {3}", what, played == null ? "(none)" : played.name, playVolume, looping));
        }
    }
    #endregion

    #region Animation
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    /// <summary>Plays the clips it holds (a prefab JSON's "$clips": name, length, the message sent at the end, the
    /// objects it turns active; Resources adds them through AddClip), drawing nothing. Play starts a clip at once, PlayQueued lines one
    /// up behind the playing ones; each frame after Update the player loop ends the clips whose time is up and
    /// sends their end messages to the object, as animation events do.</summary>
    public class Animation : Behaviour
    {
        [System.Serializable]
        private class Clip
        {
            public string name;
            public float length;
            public string endMessage;
            public List<string> shown;
        }

        /// <summary>The seconds an Animator state or a particle system plays.</summary>
        internal const float ClipLength = 1f;
        private static readonly List<Animation> Playing = new List<Animation>();

        [SerializeField] private List<Clip> _clips = new List<Clip>();
        private readonly List<Clip> _queue = new List<Clip>();
        private Clip _current;
        private double _end;

        internal void AddClip(string name, float length, string endMessage, List<string> shown)
        {
            _clips.Add(new Clip { name = name, length = length, endMessage = endMessage, shown = shown });
        }

        public bool isPlaying { get { return _current != null; } }

        /// <summary>Plays the clip so named; false, and nothing changes, when it holds none.</summary>
        public bool Play(string animation)
        {
            Clip clip = _clips.Find(c => c.name == animation);
            if (clip == null) return false;
            _queue.Clear();
            Begin(clip, Time.timeDouble);
            return true;
        }

        public void PlayQueued(string animation, QueueMode queue)
        {
            Clip clip = _clips.Find(c => c.name == animation);
            if (clip == null) return;
            if (_current == null || queue == QueueMode.PlayNow) Begin(clip, Time.timeDouble);
            else _queue.Add(clip);
        }

        public void Stop()
        {
            _current = null;
            _queue.Clear();
        }

        private void Begin(Clip clip, double start)
        {
            _current = clip;
            _end = start + clip.length;
            foreach (string path in clip.shown) transform.Find(path).gameObject.SetActive(true);
            if (!Playing.Contains(this)) Playing.Add(this);
        }

        internal static void Advance()
        {
            foreach (Animation a in Playing.ToArray())
            {
                while (a && a._current != null && Time.timeDouble >= a._end)
                {
                    Clip ended = a._current;
                    a._current = null;
                    if (a._queue.Count > 0)
                    {
                        a.Begin(a._queue[0], a._end);
                        a._queue.RemoveAt(0);
                    }
                    if (!string.IsNullOrEmpty(ended.endMessage)) a.gameObject.SendMessage(ended.endMessage, SendMessageOptions.DontRequireReceiver);
                }
                if (!a || a._current == null) Playing.Remove(a);
            }
        }
    }

    public struct AnimatorStateInfo
    {
        private readonly string _name;

        internal AnimatorStateInfo(string name, float normalizedTime)
        {
            _name = name;
            this.normalizedTime = normalizedTime;
        }

        public float normalizedTime { get; private set; }

        public bool loop { get { return false; } }

        public bool IsName(string name) { return name == _name || name == "Base Layer." + _name; }
    }

    /// <summary>Keeps its parameters and current state; a state's normalized time runs one unit a second, times speed.</summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        private string _state = "";
        private float _base, _speed = 1f;
        private double _since;
        private bool _stopped;

        public float speed
        {
            get { return _speed; }
            set
            {
                Fold();
                _speed = value;
            }
        }

        private float Progress { get { return _stopped ? _base : _base + (float)(Time.timeDouble - _since) * _speed / Animation.ClipLength; } }

        private void Fold()
        {
            _base = Progress;
            _since = Time.timeDouble;
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            _state = stateName;
            _base = normalizedTime;
            _since = Time.timeDouble;
            _stopped = false;
        }

        public void Stop()
        {
            Fold();
            _stopped = true;
        }

        public void SetTrigger(string name) { _parameters[name] = true; }

        public void SetInteger(string name, int value) { _parameters[name] = value; }

        public int GetInteger(string name)
        {
            object value;
            return _parameters.TryGetValue(name, out value) && value is int ? (int)value : 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(_state, Progress); }
    }
    #endregion

    #region Particles and trails
    /// <summary>Emits nothing; once played it counts as playing for one second.</summary>
    public class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            private readonly ParticleSystem _system;

            internal EmissionModule(ParticleSystem system) { _system = system; }

            public bool enabled { get { return _system._emission; } set { _system._emission = value; } }
        }

        [SerializeField] private bool _emission = true;
        private double _end;
        public bool playOnAwake = true;
        public float startSize = 1f;

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public bool isPlaying { get { return Time.timeDouble < _end; } }

        public void Play() { _end = Time.timeDouble + Animation.ClipLength; }

        public void Stop() { _end = 0; }

        public void Clear() { }
    }

    public class TrailRenderer : Renderer
    {
        public void Clear() { }
    }
    #endregion

    #region Rendering
    public class Renderer : Component
    {
        [SerializeField] private Material[] _materials;

        /// <summary>The renderer's own material, made on first use.</summary>
        public Material material { get { return materials[0]; } set { _materials = new Material[] { value }; } }

        public Material[] materials
        {
            get { return _materials != null && _materials.Length > 0 ? _materials : _materials = new Material[] { new Material() }; }
            set { _materials = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Mesh : Object { }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public Shader shader;
        public int renderQueue = 2000;

        internal Material() { }

        public Color color { get { Color c; return _colors.TryGetValue("_Color", out c) ? c : Color.white; } set { _colors["_Color"] = value; } }

        public void SetColor(string name, Color value) { _colors[name] = value; }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }
    #endregion

    #region Physics
    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>The box it collides as, in its transform's space; false when it has none.</summary>
        internal virtual bool LocalBox(out Vector3 center, out Vector3 size)
        {
            center = size = Vector3.zero;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override bool LocalBox(out Vector3 boxCenter, out Vector3 boxSize)
        {
            boxCenter = center;
            boxSize = size;
            return true;
        }
    }

    /// <summary>Collides as its mesh's bounds: a placeholder mesh's are the unit cube about the origin.</summary>
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        internal override bool LocalBox(out Vector3 center, out Vector3 size)
        {
            center = Vector3.zero;
            size = Vector3.one;
            return sharedMesh != null;
        }
    }

    /// <summary>Only rays are cast, against the boxes of the enabled colliders on active scene objects
    /// (through each collider's transform); the nearest hit wins, and a ray that starts inside a box hits it
    /// where it starts. Nothing else is simulated.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            float nearest = maxDistance;
            foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
            {
                Vector3 center, size;
                if (!collider.enabled || !collider.LocalBox(out center, out size)) continue;
                Transform t = collider.transform;
                Vector3 origin = t.InverseTransformPoint(ray.origin);
                Vector3 direction = t.InverseTransformPoint(ray.origin + ray.direction) - origin;
                float enter = 0f, exit = nearest;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Axis(origin, axis) - Axis(center, axis), d = Axis(direction, axis), half = Mathf.Abs(Axis(size, axis)) * 0.5f;
                    if (d == 0f)
                    {
                        if (Mathf.Abs(o) > half) exit = -1f;
                        continue;
                    }
                    float t1 = (-half - o) / d, t2 = (half - o) / d;
                    enter = System.Math.Max(enter, Mathf.Min(t1, t2));
                    exit = Mathf.Min(exit, System.Math.Max(t1, t2));
                }
                // A box as flat as a widget's, in the plane the ray starts from, still counts.
                if (enter > exit + 1e-4f || hitInfo.collider != null && enter >= nearest) continue;
                nearest = enter;
                hitInfo.collider = collider;
                hitInfo.point = ray.origin + ray.direction * enter;
            }
            return hitInfo.collider != null;
        }

        private static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
    }
    #endregion
}
