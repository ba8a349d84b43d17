// Stand-in for the Unity engine: Rect, Ray, RaycastHit and LayerMask.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Rectangle, ray and raycast-hit value types, and a table of layer names.
    /// </summary>
    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

        public bool Overlaps(Rect other) { return other.x + other.width > x && other.x < x + width && other.y + other.height > y && other.y < y + height; }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;

        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    /// <summary>Unity's built-in layer names; any other name gets the next free layer from 8 up.</summary>
    public struct LayerMask
    {
        private static readonly List<string> Names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// <summary>
        /// Unity returns -1 for a name not defined in its settings; this stub adds the name
        /// instead, and gives -1 only once 32 names are held.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!Names.Contains(layerName) && Names.Count < 32) Names.Add(layerName);
            return Names.IndexOf(layerName);
        }

        public static string LayerToName(int layer) { return layer >= 0 && layer < Names.Count ? Names[layer] : ""; }
    }
}
