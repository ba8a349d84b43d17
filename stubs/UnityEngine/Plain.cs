// Stand-in for the Unity engine: rendering, audio, animation, particles and physics parts that keep their values and draw, play or collide nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ScriptableObject : Object { }

    #region Camera
    /// <summary>An orthographic camera (half-height 1 world unit, as NGUI sets it) over the fixed Screen.</summary>
    public class Camera : Behaviour
    {
        private const float HalfHeight = 1f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType(typeof(Camera))) if (c.enabled && c.gameObject.tag == "MainCamera") return c;
                return null;
            }
        }

        private static float HalfWidth { get { return HalfHeight * Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((v.x / HalfWidth + 1f) * 0.5f * Screen.width, (v.y / HalfHeight + 1f) * 0.5f * Screen.height, v.z);
        }

        /// <summary>The world point at the screen point, <c>position.z</c> in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 local = new Vector3((position.x / Screen.width * 2f - 1f) * HalfWidth, (position.y / Screen.height * 2f - 1f) * HalfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward); }
    }
    #endregion

    #region Audio
    public class AudioListener : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public int priority = 128;
        public bool loop;
        public bool mute;

        public void Play() { }

        public void PlayOneShot(AudioClip oneShot, float volumeScale) { }

        public void Stop() { }
    }
    #endregion

    #region Animation
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    /// <summary>Plays nothing; every clip counts as one second long, so isPlaying ends.</summary>
    public class Animation : Behaviour
    {
        internal const float ClipLength = 1f;
        private double _end;

        public bool isPlaying { get { return Time.timeDouble < _end; } }

        public bool Play(string animation)
        {
            _end = Time.timeDouble + ClipLength;
            return true;
        }

        public void PlayQueued(string animation, QueueMode queue)
        {
            _end = (isPlaying ? _end : Time.timeDouble) + ClipLength;
        }

        public void Stop() { _end = 0; }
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
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }

    /// <summary>Nothing collides: every ray misses.</summary>
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            return false;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo); }
    }
    #endregion
}
