// Stand-in for UnityEngine.RaycastHit: a plain holder of a ray's hit (nothing casts rays here).
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
    }
}
