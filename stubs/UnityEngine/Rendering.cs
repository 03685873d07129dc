// Stands in for Unity's rendering types (nothing drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            foreach (var p in source.colors) colors[p.Key] = p.Value;
            foreach (var p in source.floats) floats[p.Key] = p.Value;
        }

        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float f; return floats.TryGetValue(name, out f) ? f : 0f; }
        /// <summary>
        /// The texture is dropped here, while Unity's SetTexture assigns it to the named property
        /// of the material.
        /// </summary>
        public void SetTexture(string name, Texture value) { }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Bounds bounds
        {
            get
            {
                if (vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
                Vector3 min = vertices[0], max = vertices[0];
                foreach (Vector3 v in vertices) { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh meshAsset;
        /// <summary>
        /// This hands back the shared asset itself, or a new empty mesh when none is set, while
        /// Unity's mesh getter duplicates an assigned mesh on first access and returns that copy.
        /// </summary>
        public Mesh mesh { get { if (meshAsset == null) meshAsset = new Mesh(); return meshAsset; } }
    }

    public class Renderer : Component
    {
        [SerializeField] Material[] mats = new Material[0];

        // own copies on first use, as in Unity
        public Material[] materials
        {
            get { MakeOwn(); return (Material[])mats.Clone(); }
            set { mats = value == null ? new Material[0] : (Material[])value.Clone(); owned = true; }
        }
        public Material material
        {
            get { MakeOwn(); if (mats.Length == 0) SetFirst(new Material()); return mats[0]; }
            set { SetFirst(value); owned = true; }
        }
        bool owned;
        void MakeOwn()
        {
            if (owned) return;
            owned = true;
            for (int i = 0; i < mats.Length; i++) if (mats[i] != null) mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
        }
        void SetFirst(Material m)
        {
            if (mats.Length == 0) mats = new Material[1];
            mats[0] = m;
        }
    }

    public class MeshRenderer : Renderer { }
}
