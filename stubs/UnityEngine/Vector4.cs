// Stands in for UnityEngine.Vector4.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Keeps only w; the constructor drops x, y and z, unlike Unity.
    /// </summary>
    [Serializable]
    public struct Vector4
    {
        public float w;
        public Vector4(float x, float y, float z, float w) { this.w = w; }
    }
}
