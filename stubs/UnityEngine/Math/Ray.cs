// Stand-in for the Unity engine: Ray (origin, unit direction) and Plane (unit normal, distance).
namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
    }

    public struct Plane
    {
        public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

        public Vector3 normal { get; set; }
        public float distance { get; set; }

        /// <summary>
        /// enter is the distance along the ray to the plane: 0 and false when the ray runs parallel,
        /// negative and false when the plane is behind it.
        /// </summary>
        public bool Raycast(Ray ray, out float enter)
        {
            float along = Vector3.Dot(ray.direction, normal);
            if (Mathf.Approximately(along, 0f)) { enter = 0f; return false; }
            enter = (-Vector3.Dot(ray.origin, normal) - distance) / along;
            return enter > 0f;
        }
    }
}
